/*
 * Starts external sign-in. On a first request whose form carries a provider name, it sends the
 * user to that provider with RegisterExternalLogin as the callback, and adds the host page's
 * ReturnUrl when one is set.
 */
using System.Collections.Generic;
using System.Web;
using Microsoft.AspNet.Membership.OpenAuth;

namespace multitier2.Account
{
    public partial class OpenAuthProviders : System.Web.UI.UserControl
    {
        private string _returnUrl;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // Request a redirect to the external login provider
                string provider = Request.Form["provider"];
                // A missing provider field means an ordinary page view, so no redirect happens.
                if (provider == null)
                {
                    return;
                }

                var redirectUrl = "~/Account/RegisterExternalLogin";
                if (!string.IsNullOrEmpty(ReturnUrl))
                {
                    // ResolveUrl turns a value such as ~/Orders into an app-rooted path before it
                    // is encoded into the callback's query.
                    var resolvedReturnUrl = ResolveUrl(ReturnUrl);
                    redirectUrl += "?ReturnUrl=" + HttpUtility.UrlEncode(resolvedReturnUrl);
                }

                OpenAuth.RequestAuthentication(provider, redirectUrl);
            }
        }

        public string ReturnUrl { get { return _returnUrl; } set { _returnUrl = value; } }

        public IEnumerable<ProviderDetails> GetProviderNames()
        {
            return OpenAuth.AuthenticationClients.GetAll();
        }
    }
}
