/*
 * Sets the site up once at application start by registering the script bundles and calling
 * AuthConfig.RegisterOpenAuth. It then maps the extensionless Account/Register and Account/Manage
 * routes to their pages.
 */
using System;
using System.Web;
using System.Web.Optimization;
using System.Web.Routing;

namespace multitier2
{
    public class Global : HttpApplication
    {
        void Application_Start(object sender, EventArgs e)
        {
            BundleConfig.RegisterBundles(BundleTable.Bundles);
            AuthConfig.RegisterOpenAuth();
            RouteTable.Routes.MapPageRoute("Register", "Account/Register", "~/Account/Register.aspx");
            RouteTable.Routes.MapPageRoute("Manage", "Account/Manage", "~/Account/Manage.aspx");
        }
    }
}
