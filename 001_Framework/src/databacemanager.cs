namespace Framework
{
    /// <summary>
    /// Connection string for the local default SQL Server instance's TreeLayer database.
    /// </summary>
    public class databacemanager
    {
        public static string GetStrCnn()
        {
            return @"server=.;user id=sa;password=YOUR_PASSWORD;database=TreeLayer";
        }
    }
}
