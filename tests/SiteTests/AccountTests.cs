/*
 * Drives the account pages through Browser: registering signs the new user in and follows only a
 * local return URL, logging in checks the password, and Manage changes the password and sends
 * anonymous visitors to the login page. Each test registers its own user name, because the tests
 * in the site collection share one running site and one database.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests
{
    [Collection("site")]
    public class AccountTests
    {
        private readonly Site site;

        public AccountTests(Site site) { this.site = site; }

        /// <summary>
        /// Registers user with the password secret#1, which the login helpers reuse, and returns
        /// the browser on the page the server answered with.
        /// </summary>
        private async Task<Browser> Register(string user, string returnUrl)
        {
            var b = new Browser(site);
            await b.Get("Account/Register?ReturnUrl=" + Uri.EscapeDataString(returnUrl));
            await b.Post("StepNextButtonButton", ("UserName", user), ("Password", "secret#1"), ("ConfirmPassword", "secret#1"), ("Email", user + "@example.com"));
            return b;
        }

        private async Task<Browser> LogIn(string user, string password)
        {
            var b = new Browser(site);
            // The ReturnUrl points at Account/Manage, so a successful login lands on the page that
            // shows who is logged in.
            await b.Get("Account/Login.aspx?ReturnUrl=%2fAccount%2fManage");
            await b.Post("LoginButton", ("UserName", user), ("Password", password));
            return b;
        }

        [Fact]
        public async Task RegisterSignsInAndGoesOnlyToALocalReturnUrl()
        {
            var b = await Register("amir", "/administrator/learning.aspx");
            Assert.Equal("/administrator/learning.aspx", b.Address.AbsolutePath);
            await b.Get("Account/Manage");
            Assert.Contains("You're logged in as <strong>amir</strong>", b.Html);
            // An absolute return URL must not be followed, so the site answers with its own page,
            // which shows Shop administration.
            var foreign = await Register("nima", "http://127.0.0.1:1/");
            Assert.Contains("Shop administration", foreign.Html);
        }

        [Fact]
        public async Task LogInChecksThePassword()
        {
            await Register("leila", "/");
            var b = await LogIn("leila", "wrong#12");
            Assert.Contains("Your login attempt was not successful", b.Html);
            // The register link keeps the login page's ReturnUrl, so registering from here would
            // also return to Manage.
            Assert.Contains("href=\"Register?ReturnUrl=%2fAccount%2fManage\"", b.Html);
            Assert.Contains("There are no external authentication services configured.", b.Html);
            b = await LogIn("leila", "secret#1");
            Assert.Contains("You're logged in as <strong>leila</strong>", b.Html);
        }

        [Fact]
        public async Task ManageChangesThePasswordAndSendsAnonymousUsersToLogIn()
        {
            var anonymous = new Browser(site);
            foreach (var page in new[] { "Account/Manage", "Account/Manage.aspx" })
            {
                await anonymous.Get(page);
                Assert.Equal("/Account/Login.aspx", anonymous.Address.AbsolutePath);
            }
            var b = await Register("sina", "/");
            await b.Get("Account/Manage");
            await b.Post("ChangePasswordPushButton", ("CurrentPassword", "secret#1"), ("NewPassword", "better#2"), ("ConfirmNewPassword", "better#2"));
            // The Continue link's href is relative, so it is resolved against the current address
            // before being followed.
            await b.Get(new Uri(b.Address, Regex.Match(b.Html, "href=\"([^\"]*)\">Continue<").Groups[1].Value).ToString());
            Assert.Contains("Your password has been changed.", b.Html);
            Assert.Contains("You're logged in as <strong>sina</strong>", (await LogIn("sina", "better#2")).Html);
            Assert.Contains("Your login attempt was not successful", (await LogIn("sina", "secret#1")).Html);
        }
    }
}
