using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using Microsoft.AspNet.Membership.OpenAuth;

namespace multitier2.Account
{
    public partial class Manage : System.Web.UI.Page
    {
        protected string SuccessMessage
        {
            get;
            private set;
        }

        protected bool CanRemoveExternalLogins
        {
            get;
            private set;
        }

        protected void Page_Load()
        {
            if (!IsPostBack)
            {
                // Determine the sections to render
                bool hasLocalPassword = OpenAuth.HasLocalPassword(User.Identity.Name);
                setPassword.Visible = !hasLocalPassword;
                changePassword.Visible = hasLocalPassword;

                // External logins may be removed only while another way to sign in remains. Here
                // that is a local password; GetExternalLogins also allows it when more than one
                // external account exists.
                CanRemoveExternalLogins = hasLocalPassword;

                // Render success message
                var message = Request.QueryString["m"];
                if (message != null)
                {
                    // Strip the query string from action
                    Form.Action = ResolveUrl("~/Account/Manage");

                    // Any unrecognised "m" value maps to an empty string, which keeps the
                    // placeholder below hidden.
                    SuccessMessage =
                        message == "ChangePwdSuccess" ? "Your password has been changed." :
                        message == "SetPwdSuccess" ? "Your password has been set." :
                        message == "RemoveLoginSuccess" ? "The external login was removed." :
                        String.Empty;
                    successMessage.Visible = !String.IsNullOrEmpty(SuccessMessage);
                }
            }
        }

        protected void setPassword_Click(object sender, EventArgs e)
        {
            // Only acts when every validator on the page has passed.
            if (IsValid)
            {
                // Create the local login info and link the local account to the user
                var result = OpenAuth.AddLocalPassword(User.Identity.Name, password.Text);
                if (result.IsSuccessful)
                {
                    // Redirecting puts the result in the query string, and Page_Load turns it into
                    // the success message.
                    Response.Redirect("~/Account/Manage?m=SetPwdSuccess");
                }
                else
                {
                    ModelState.AddModelError("NewPassword", result.ErrorMessage);
                }
            }
        }

        public IEnumerable<OpenAuthAccountData> GetExternalLogins()
        {
            var accounts = OpenAuth.GetAccountsForUser(User.Identity.Name);
            // The OR keeps a true value set in Page_Load. With two external accounts and no local
            // password, removal is still allowed.
            CanRemoveExternalLogins = CanRemoveExternalLogins || accounts.Count() > 1;
            return accounts;
        }

        public void RemoveExternalLogin(string providerName, string providerUserId)
        {
            // A failed delete redirects without "m", so no message is shown.
            string m = OpenAuth.DeleteAccount(User.Identity.Name, providerName, providerUserId) ? "?m=RemoveLoginSuccess" : String.Empty;
            Response.Redirect("~/Account/Manage" + m);
        }

        /// <summary>
        /// A null value, meaning no recorded time, is shown as "[never]".
        /// </summary>
        protected static string ConvertToDisplayDateTime(DateTime? utcDateTime)
        {
            // You can change this method to convert the UTC date time into the desired display
            // offset and format. Here we're converting it to the server timezone and formatting
            // as a short date and a long time string, using the current thread culture.
            return utcDateTime.HasValue ? utcDateTime.Value.ToLocalTime().ToString("G") : "[never]";
        }
    }
}
