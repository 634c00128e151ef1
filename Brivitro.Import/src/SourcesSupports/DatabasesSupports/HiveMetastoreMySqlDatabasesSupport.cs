using Brivitro.Import.Tools.SqlCommands;
using MySqlConnector;
using System;

namespace Brivitro.Import.SourcesSupports.DatabasesSupports
{
    public class HiveMetastoreMySqlDatabasesSupport
    {
        /// <summary>
        /// A Hive Metastore 3.x schema holds the CTLGS (catalogs), DBS and TBLS tables; the check is
        /// true only when all three exist in the named schema.
        /// </summary>
        public static bool VerifyIfDBMSDatabaseIsHiveMetastore(string databaseName, MySqlConnection connection)
        {
            var query = @"SELECT COUNT(*)
                FROM information_schema.TABLES
                WHERE TABLE_SCHEMA = @databaseName
                    AND TABLE_NAME IN ('CTLGS', 'DBS', 'TBLS')";

            using (var command = CommandsWithTimeout.MySQL(query, connection))
            {
                command.Parameters.AddWithValue("@databaseName", databaseName);
                return Convert.ToInt32(command.ExecuteScalar()) == 3;
            }
        }
    }
}
