namespace multitier2.Account
{
    public partial class OpenAuthProviders
    {
        protected global::System.Web.UI.WebControls.ListView providerDetails;
    }
}
