/*
 * Reads one string column from the first row of a SQL Server query run through
 * CommandsWithTimeout.SqlServer; GetSQLServerDbmsVersion asks for @@version.
 */
using Brivitro.Import.Tools.SqlCommands;
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.SourcesSupports.DatabasesSupports {
    public class SqlServerDatabasesSupport
    {
        public static string GetDbmsProperty(object connection, string command, string value = "version")
        {
            using (var cmd = CommandsWithTimeout.SqlServer(command, connection))
            {
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // The loop body returns at once, so it only checks for one row. No row gives
                    // null, and a non-string value also gives null through the as cast.
                    while (reader.Read())
                    {
                        return reader[value] as string;
                    }
                    return null;
                }
            }
        }

        public static string GetSQLServerDbmsVersion(object connection)
        {
            return GetDbmsProperty(connection, "Select @@version as version");
        }
    }
}
