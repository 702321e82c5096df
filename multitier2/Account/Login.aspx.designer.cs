namespace multitier2.Account
{
    public partial class Login
    {
        protected global::System.Web.UI.WebControls.HyperLink RegisterHyperLink;
        protected global::multitier2.Account.OpenAuthProviders OpenAuthLogin;
    }
}
