/*
 * Creates a local account. The wizard's continue target comes from ReturnUrl, and after creation
 * the user is signed in with a session cookie and redirected.
 */
using System;
using System.Web.UI;
using Microsoft.AspNet.Membership.OpenAuth;

namespace multitier2.Account
{
    public partial class Register : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            RegisterUser.ContinueDestinationPageUrl = Request.QueryString["ReturnUrl"];
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            System.Web.Security.FormsAuthentication.SetAuthCookie(RegisterUser.UserName, createPersistentCookie: false);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            // A target that OpenAuth.IsLocalUrl rejects is replaced by the site root, so the
            // redirect stays inside the application.
            if (!OpenAuth.IsLocalUrl(continueUrl))
            {
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }
    }
}
