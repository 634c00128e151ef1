using Brivitro.Import.Tools.SqlCommands;
using Microsoft.Data.SqlClient;
using System;

namespace Brivitro.Import.SourcesSupports.DatabasesSupports
{
    public class HiveMetastoreSqlServerDatabasesSupport
    {
        /// <summary>
        /// A Hive Metastore 3.x database holds the CTLGS (catalogs), DBS and TBLS tables in the dbo
        /// schema; the check is true only when all three exist in the named database.
        /// </summary>
        public static bool VerifyIfDBMSDatabaseIsHiveMetastore(string databaseName, SqlConnection connection)
        {
            // Closing brackets are doubled so the name stays one quoted identifier.
            var databaseIdentifier = "[" + databaseName.Replace("]", "]]") + "]";
            var query = $@"SELECT COUNT(*)
                FROM {databaseIdentifier}.INFORMATION_SCHEMA.TABLES
                WHERE TABLE_SCHEMA = 'dbo'
                    AND TABLE_NAME IN ('CTLGS', 'DBS', 'TBLS')";

            using (var command = CommandsWithTimeout.SqlServer(query, connection))
            {
                return Convert.ToInt32(command.ExecuteScalar()) == 3;
            }
        }
    }
}
