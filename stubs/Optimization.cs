// Stand-in for System.Web.Optimization (package Microsoft.AspNet.Web.Optimization, not served here):
// only the members that BundleConfig calls. It keeps the bundles that are registered; it does not render them.
using System.Collections.Generic;

namespace System.Web.Optimization
{
    public class Bundle
    {
        public Bundle(string virtualPath) { Path = virtualPath; }

        public string Path { get; private set; }

        public List<string> Files = new List<string>();

        public Bundle Include(params string[] virtualPaths)
        {
            Files.AddRange(virtualPaths);
            return this;
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath) { }
    }

    public class BundleCollection : List<Bundle> { }

    public static class BundleTable
    {
        public static readonly BundleCollection Bundles = new BundleCollection();
    }
}
