using System.Configuration;

namespace Framework
{
    /// <summary>
    /// Connection string of the TreeLayer database: the "TreeLayer" connection string of Web.config.
    /// </summary>
    public class databacemanager
    {
        public static string GetStrCnn()
        {
            return ConfigurationManager.ConnectionStrings["TreeLayer"].ConnectionString;
        }
    }
}
