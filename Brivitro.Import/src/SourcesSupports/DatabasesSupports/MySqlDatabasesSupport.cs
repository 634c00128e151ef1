/*
 * Reads a MySQL server's version text from the first row of a query run through
 * CommandsWithTimeout.MySQL.
 */
using System;
using System.Linq;
using MySqlConnector;
using Brivitro.Import.Tools.SqlCommands;

namespace Brivitro.Import.SourcesSupports.DatabasesSupports
{
    public class MySqlDatabasesSupport
    {

        public static string GetMySQLDbmsVersion(object connection)
        {
            return GetDbmsVersion(connection, "select @@version as version, @@version_comment as version_comment");
        }

        public static string GetDbmsVersion(object connection, string command, bool hasVersionComment = true)
        {
            try
            {
                using (var cmd = CommandsWithTimeout.MySQL(command, connection))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            string version = reader["version"] as string;
                            if (hasVersionComment)
                            {
                                string version_comment = reader["version_comment"] as string;
                                // If the comment contains "google" in any letter case, the version
                                // is returned with "-google" removed. Otherwise the comment is put
                                // in front, so version "8.0.36" with comment "Source distribution"
                                // becomes "Source distribution 8.0.36".
                                return version_comment.ToLower().Contains("google") ? version.Replace("-google", "") : version_comment + " " + version;
                            }
                            // When no comment column is read, a null version becomes an empty
                            // string.
                            return (version ?? "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only errors whose message mentions version_comment are absorbed, and the method
                // then returns null; any other error is rethrown. Null is also returned when no
                // row is read.
                if (!ex.Message.Contains("version_comment"))
                    throw;
            }
            return null;
        }
    }
}
