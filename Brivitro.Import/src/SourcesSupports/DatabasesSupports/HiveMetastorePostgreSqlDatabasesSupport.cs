using Brivitro.Import.Tools.SqlCommands;
using Npgsql;
using System;

namespace Brivitro.Import.SourcesSupports.DatabasesSupports
{
    public class HiveMetastorePostgreSqlDatabasesSupport
    {
        /// <summary>
        /// A Hive Metastore 3.x database holds the upper-case CTLGS (catalogs), DBS and TBLS tables;
        /// the check is true only when all three exist in the named database (the one the
        /// connection is opened on).
        /// </summary>
        public static bool VerifyIfDBMSDatabaseIsHiveMetastore(string databaseName, NpgsqlConnection connection)
        {
            var query = @"SELECT COUNT(*)
                FROM information_schema.tables
                WHERE table_catalog = @databaseName
                    AND table_name IN ('CTLGS', 'DBS', 'TBLS')";

            using (var command = CommandsWithTimeout.PostgreSql(query, connection))
            {
                command.Parameters.AddWithValue("@databaseName", databaseName);
                return Convert.ToInt32(command.ExecuteScalar()) == 3;
            }
        }
    }
}
