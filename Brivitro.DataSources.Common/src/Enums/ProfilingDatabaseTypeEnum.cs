/*
 * Turns a source platform type, with an optional custom-connector flag, into the SQL dialect used
 * for profiling, and decides whether such a source may be profiled at all. Both methods look at
 * the custom-connector flag first. The mapping returns CustomConnector only for the Sql type and
 * otherwise falls into the platform switch. The support check settles custom connectors by itself
 * and asks the shared support settings only for other sources. The enum has sixteen distinct
 * values and two aliases that reuse existing numbers.
 */
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.DataSources.Common.Enums
{
    /// <summary>
    /// Profiling dialects, several of which serve more than one source platform.
    /// </summary>
    public class ProfilingDatabaseTypeEnum
    {
        public enum ProfilingDatabaseType
        {
            SqlServer = 1,
            AzureSqlDataWarehouse = 2,
            Oracle = 3,
            MySql = 4,
            MariaDb = 5,
            PostgreSql = 6,
            Redshift = 7,
            Db2 = 8,
            Vertica = 9,
            Snowflake = 10,
            SapAse = 11,
            SapHana = 12,
            GoogleBigQuery = 13,
            CustomConnector = 14,
            Odbc = 15,
            MsFabricDataWarehouse=16,
            /// <summary>
            /// BigQuery is the same value, 13, as GoogleBigQuery, and the next line makes
            /// SqlServerOnAzureDedicatedSqlPool equal 2; equality tests cannot tell an alias from
            /// its original, and a switch cannot list both as cases.
            /// </summary>
            BigQuery = GoogleBigQuery,
            SqlServerOnAzureDedicatedSqlPool = AzureSqlDataWarehouse
        }

        /// <summary>
        /// A custom connector maps to CustomConnector only when the type is Sql; otherwise it falls
        /// through to the normal mapping.
        /// </summary>
        public static ProfilingDatabaseType GetProfilingDatabaseTypeEnum(SharedDatabaseTypeEnum.DatabaseType? databaseType, bool isCustomConnector = false)
        {
            // Example: a custom connector with type MySql skips this block's return and gets MySql
            // from the switch; with a null type it gets SqlServer.
            if (isCustomConnector)
            {
                if (databaseType != null && databaseType == SharedDatabaseTypeEnum.DatabaseType.Sql)
                    return ProfilingDatabaseType.CustomConnector;
            }

            // Null and any type not listed fall to the default, SQL Server.
            switch (databaseType)
            {
                // SqlFile and Outlook_365 sources are profiled with the SQL Server dialect too.
                case SharedDatabaseTypeEnum.DatabaseType.SqlServer:
                case SharedDatabaseTypeEnum.DatabaseType.SqlFile:
                case SharedDatabaseTypeEnum.DatabaseType.Outlook_365:
                    return ProfilingDatabaseType.SqlServer;
                // Maps to value 2, which also answers to SqlServerOnAzureDedicatedSqlPool.
                case SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataWarehouse:
                    return ProfilingDatabaseType.AzureSqlDataWarehouse;
                case SharedDatabaseTypeEnum.DatabaseType.MsFabricDataWarehouse:
                    return ProfilingDatabaseType.MsFabricDataWarehouse;
                case SharedDatabaseTypeEnum.DatabaseType.MySql:
                // Azure SQL, Firebird and InterBase sources share the MySql dialect, not SQL
                // Server.
                case SharedDatabaseTypeEnum.DatabaseType.AzureSqlDatabase:
                case SharedDatabaseTypeEnum.DatabaseType.Azure_SQL_ManagedInstance:
                case SharedDatabaseTypeEnum.DatabaseType.Firebird:
                case SharedDatabaseTypeEnum.DatabaseType.InterBase:
                    return ProfilingDatabaseType.MySql;
                case SharedDatabaseTypeEnum.DatabaseType.MariaDb:
                    return ProfilingDatabaseType.MariaDb;
                case SharedDatabaseTypeEnum.DatabaseType.Oracle:
                case SharedDatabaseTypeEnum.DatabaseType.Oracle_PDB:
                    return ProfilingDatabaseType.Oracle;
                case SharedDatabaseTypeEnum.DatabaseType.Snowflake:
                // Greenplum is profiled with the Snowflake dialect, not PostgreSql.
                case SharedDatabaseTypeEnum.DatabaseType.Greenplum:
                    return ProfilingDatabaseType.Snowflake;
                // Azure Database for PostgreSQL shares the PostgreSql dialect, while Greenplum
                // goes to Snowflake above.
                case SharedDatabaseTypeEnum.DatabaseType.PostgreSql:
                case SharedDatabaseTypeEnum.DatabaseType.AzureDatabaseForPostgreSql:
                    return ProfilingDatabaseType.PostgreSql;
                case SharedDatabaseTypeEnum.DatabaseType.Redshift:
                    return ProfilingDatabaseType.Redshift;
                case SharedDatabaseTypeEnum.DatabaseType.Vertica:
                    return ProfilingDatabaseType.Vertica;
                case SharedDatabaseTypeEnum.DatabaseType.Db2:
                    return ProfilingDatabaseType.Db2;
                case SharedDatabaseTypeEnum.DatabaseType.SapAse:
                    return ProfilingDatabaseType.SapAse;
                case SharedDatabaseTypeEnum.DatabaseType.SapHana:
                    return ProfilingDatabaseType.SapHana;
                case SharedDatabaseTypeEnum.DatabaseType.GoogleBigQuery:
                    return ProfilingDatabaseType.GoogleBigQuery;
                // Example: Sql without the custom-connector flag has no case of its own, so it
                // lands here and gets SqlServer.
                default:
                    return ProfilingDatabaseType.SqlServer;
            }
        }

        /// <summary>
        /// Custom connectors support profiling only for the Sql type; all others defer to the
        /// platform's support settings.
        /// </summary>
        public static bool IsDatabaseTypeSupportedForDataProfiling(SharedDatabaseTypeEnum.DatabaseType? type, bool isCustomConnector)
        {
            // Null and every type other than Sql give false, and the platform's support settings
            // are not consulted.
            if (isCustomConnector)
                return type == SharedDatabaseTypeEnum.DatabaseType.Sql;

            // isCustomConnector is always false at this point, since the true case returned above.
            return DatabaseSupportFactoryShared.GetDatabaseSupport(type, isCustomConnector).HasEnabledProfiling;
        }
    }
}
