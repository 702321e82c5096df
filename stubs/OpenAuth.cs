// Stand-in for Microsoft.AspNet.Membership.OpenAuth (not served here): only the members that Account/*.cs call.
// Local passwords are the membership users of System.Web.Security.Membership. No external sign-in client
// is registered (AuthConfig adds none), so no external account can be linked to a user.
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;

namespace Microsoft.AspNet.Membership.OpenAuth
{
    public class ProviderDetails
    {
        public string ProviderName { get; set; }
        public string ProviderDisplayName { get; set; }
    }

    public class OpenAuthAccountData
    {
        public string ProviderName { get; set; }
        public string ProviderDisplayName { get; set; }
        public string ProviderUserId { get; set; }
        public string ProviderUserName { get; set; }
        public System.DateTime? LastUsedUtc { get; set; }
    }

    public class SetPasswordResult
    {
        public bool IsSuccessful { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class AuthenticationClientCollection
    {
        private readonly List<ProviderDetails> clients = new List<ProviderDetails>();

        public IEnumerable<ProviderDetails> GetAll()
        {
            return clients;
        }
    }

    public static class OpenAuth
    {
        public static readonly AuthenticationClientCollection AuthenticationClients = new AuthenticationClientCollection();

        public static bool HasLocalPassword(string userName)
        {
            return System.Web.Security.Membership.GetUser(userName) != null;
        }

        public static SetPasswordResult AddLocalPassword(string userName, string password)
        {
            try
            {
                System.Web.Security.Membership.CreateUser(userName, password);
                return new SetPasswordResult { IsSuccessful = true };
            }
            catch (MembershipCreateUserException e)
            {
                return new SetPasswordResult { ErrorMessage = e.Message };
            }
        }

        public static IEnumerable<OpenAuthAccountData> GetAccountsForUser(string userName)
        {
            // Always empty in this stub, whereas the library returns the external accounts linked
            // to the user.
            return Enumerable.Empty<OpenAuthAccountData>();
        }

        public static bool DeleteAccount(string userName, string providerName, string providerUserId)
        {
            // Deletes nothing and returns false in this stub, whereas the library removes the
            // linked external account.
            return false;
        }

        public static void RequestAuthentication(string provider, string returnUrl)
        {
            // Only checks the provider name in this stub; the library sends the browser to that
            // provider's sign-in page.
            if (!AuthenticationClients.GetAll().Any(c => c.ProviderName == provider))
                throw new System.ArgumentException("No external sign-in client is registered as " + provider, "provider");
        }

        public static bool IsLocalUrl(string url)
        {
            return !string.IsNullOrEmpty(url)
                && ((url[0] == '/' && (url.Length == 1 || (url[1] != '/' && url[1] != '\\'))) || url.StartsWith("~/"));
        }
    }
}
