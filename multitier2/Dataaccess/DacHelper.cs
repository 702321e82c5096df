/*
 * Opens a new SQLite connection for each call, using the connection string from
 * databacemanager.GetStrCnn, and disposes it when the call ends, so no connection is shared
 * between calls.
 */
using System.Data;
using Framework;
using Mono.Data.Sqlite;

namespace Dataaccess
{
    // Runs the data access classes' SQL on the TreeLayer database; the values stand in it as @p0, @p1, ...
    internal static class DacHelper
    {
        private static SqliteCommand Command(SqliteConnection cnn, string sql, object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(sql, cnn);
            for (int i = 0; i < values.Length; i++)
            {
                // Value i is bound to @p followed by i, so the SQL must number its placeholders in
                // the order the values are passed; for example, Select(sql, 5) fills @p0 with 5.
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }
        public static DataTable Select(string sql, params object[] values)
        {
            using (SqliteConnection cnn = new SqliteConnection(databacemanager.GetStrCnn()))
            {
                DataTable dt = new DataTable();
                // The data adapter opens and closes the connection itself, which is why Select
                // needs no Open while Execute does.
                new SqliteDataAdapter(Command(cnn, sql, values)).Fill(dt);
                return dt;
            }
        }
        public static void Execute(string sql, params object[] values)
        {
            using (SqliteConnection cnn = new SqliteConnection(databacemanager.GetStrCnn()))
            {
                cnn.Open();
                Command(cnn, sql, values).ExecuteNonQuery();
            }
        }
    }
}
