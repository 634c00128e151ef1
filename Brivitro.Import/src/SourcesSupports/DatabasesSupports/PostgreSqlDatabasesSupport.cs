/*
 * Runs a version query through CommandsWithTimeout.PostgreSql and returns the version column of
 * the first row, with GetPostgreSQLDbmsVersion supplying the SELECT version() query. The result is
 * null when no row comes back or the value is not a string.
 */
using System.Data;
using Npgsql;
using Brivitro.Import.Tools.SqlCommands;

namespace Brivitro.Import.SourcesSupports.DatabasesSupports
{
    public class PostgreSqlDatabasesSupport
    {
        public static string GetPostgreSQLDbmsVersion(object connection)
        {
            return GetDbmsVersion(connection, "SELECT version() as version");
        }

        public static string GetDbmsVersion(object connection, string command)
        {
            using (var cmd = CommandsWithTimeout.PostgreSql(command, connection))
            {
                using (var reader = cmd.ExecuteReader(CommandBehavior.Default))
                {
                    if (reader.Read())
                    {
                        string version = reader["version"] as string;
                        return version;
                    }
                    return null;
                }
            }
        }
    }
}
