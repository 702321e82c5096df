/*
 * Offers a startup hook for external login providers; its body is empty, so no provider is
 * registered here.
 */
namespace multitier2
{
    internal static class AuthConfig
    {
        public static void RegisterOpenAuth()
        {
        }
    }
}
