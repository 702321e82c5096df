/*
 * Passes the ReturnUrl query value to the external-login control and appends it to the Register
 * link, so either sign-in path can lead back to the requested page.
 */
using System;
using System.Web;
using System.Web.UI;
using Microsoft.AspNet.Membership.OpenAuth;

namespace multitier2.Account
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            RegisterHyperLink.NavigateUrl = "Register";

            OpenAuthLogin.ReturnUrl = Request.QueryString["ReturnUrl"];
            // Encoding keeps a value like /a?b=1 as one parameter, %2fa%3fb%3d1, inside the
            // Register link's query.
            var returnUrl = HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
            if (!String.IsNullOrEmpty(returnUrl))
            {
                RegisterHyperLink.NavigateUrl += "?ReturnUrl=" + returnUrl;
            }
        }
    }
}
