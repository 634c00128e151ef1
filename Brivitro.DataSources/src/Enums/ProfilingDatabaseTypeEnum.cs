/*
 * Converts the shared database type into this module's own profiling database type and defines
 * that profiling enum. A single static switch maps each supported shared value to exactly one
 * profiling value. Null, and any shared value without a case, both reach the same thrown
 * exception, so callers must pass only types the profiling side handles.
 */
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.DataSources.Enums
{
    public class ProfilingDatabaseTypeEnum
    {
        /// <summary>
        /// Picks the result purely by matching the case label, so adding a shared database type
        /// needs a new case here or it will throw. For example, Db2ForLUW maps to Db2 (15).
        /// </summary>
        public static ProfilingDatabaseType GetProfilingDatabaseTypeFromDatabaseType(SharedDatabaseTypeEnum.DatabaseType? databaseType)
        {
            // A null input skips the switch and goes straight to the exception below.
            if (databaseType != null)
            {
                switch (databaseType)
                {
                    case SharedDatabaseTypeEnum.DatabaseType.SqlServer:
                        return ProfilingDatabaseType.SqlServer;

                    case SharedDatabaseTypeEnum.DatabaseType.AzureSqlDatabase:
                        return ProfilingDatabaseType.AzureSqlDatabase;

                    case SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataWarehouse:
                        return ProfilingDatabaseType.AzureSqlDataWarehouse;

                    case SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataEdge:
                        // The two enums spell these members differently, so this mapping cannot be
                        // replaced by converting member names.
                        return ProfilingDatabaseType.AzureSQLEdge;

                    case SharedDatabaseTypeEnum.DatabaseType.Oracle:
                        return ProfilingDatabaseType.Oracle;

                    case SharedDatabaseTypeEnum.DatabaseType.MySql:
                        return ProfilingDatabaseType.MySql;

                    case SharedDatabaseTypeEnum.DatabaseType.MySql8:
                        return ProfilingDatabaseType.MySql8;

                    case SharedDatabaseTypeEnum.DatabaseType.PerconaMySql8:
                        return ProfilingDatabaseType.PerconaMySQL8;

                    case SharedDatabaseTypeEnum.DatabaseType.MariaDb:
                        return ProfilingDatabaseType.MariaDb;

                    case SharedDatabaseTypeEnum.DatabaseType.PerconaMySql:
                        return ProfilingDatabaseType.PerconaMySQL;

                    case SharedDatabaseTypeEnum.DatabaseType.AuroraMySql:
                        return ProfilingDatabaseType.AuroraMySql;

                    case SharedDatabaseTypeEnum.DatabaseType.PostgreSql:
                        return ProfilingDatabaseType.PostgreSql;

					case SharedDatabaseTypeEnum.DatabaseType.AuroraPostgreSQL:
						return ProfilingDatabaseType.AuroraPostgreSQL;

					case SharedDatabaseTypeEnum.DatabaseType.Redshift:
                        return ProfilingDatabaseType.Redshift;

					// Both Db2 variants map to the same Db2 value, so the original shared type
					// cannot be recovered from the result.
					case SharedDatabaseTypeEnum.DatabaseType.Db2ForIBMi:
					case SharedDatabaseTypeEnum.DatabaseType.Db2ForLUW:
                        return ProfilingDatabaseType.Db2;

					// Unlike the two variants above, this one keeps a separate profiling value.
					case SharedDatabaseTypeEnum.DatabaseType.Db2ForIBMiBigQuery:
                        return ProfilingDatabaseType.Db2BigQuery;

					case SharedDatabaseTypeEnum.DatabaseType.Vertica:
                        return ProfilingDatabaseType.Vertica;

					case SharedDatabaseTypeEnum.DatabaseType.Snowflake:
                        return ProfilingDatabaseType.Snowflake;

					case SharedDatabaseTypeEnum.DatabaseType.SapAse:
                        return ProfilingDatabaseType.SapAse;

					case SharedDatabaseTypeEnum.DatabaseType.SapHana:
                        return ProfilingDatabaseType.SapHana;

					case SharedDatabaseTypeEnum.DatabaseType.GoogleBigQuery:
                        return ProfilingDatabaseType.GoogleBigQuery;

                    case SharedDatabaseTypeEnum.DatabaseType.CustomConnector:
                        return ProfilingDatabaseType.CustomConnector;

                    case SharedDatabaseTypeEnum.DatabaseType.Odbc:
                        return ProfilingDatabaseType.Odbc;

					case SharedDatabaseTypeEnum.DatabaseType.MsFabricDataWarehouse:
						return ProfilingDatabaseType.MsFabricDataWarehouse;

					// Breaking out, rather than returning a default, sends unmapped values to the
					// same exception as null.
					default:
                        break;
                }
            }
            // The message does not include the offending value, so callers that need it must log
            // it themselves.
            throw new Exception("Not supported SharedDatabaseTypeEnum.DatabaseType");
        }

        /// <summary>
        /// Each member has an explicit number starting at 1, so reordering members does not change
        /// their numeric values. No member has the value 0, so default(ProfilingDatabaseType)
        /// matches no named type.
        /// </summary>
        public enum ProfilingDatabaseType
        {
#pragma warning disable CS1591
			SqlServer = 1,
            AzureSqlDatabase = 2,
            AzureSqlDataWarehouse = 3,
            AzureSQLEdge = 4,
            Oracle = 5,
            MySql = 6,
            MySql8 = 7,
            PerconaMySQL8 = 8,
            MariaDb = 9,
            PerconaMySQL = 10,
            AuroraMySql = 11,
            PostgreSql = 12,
            AuroraPostgreSQL = 13,
            Redshift = 14,
            Db2 = 15,
            Db2BigQuery = 16,
            Vertica = 17,
            Snowflake = 18,
            SapAse = 19,
            SapHana = 20,
            GoogleBigQuery = 21,
            CustomConnector = 22,
            Odbc = 23,
            MsFabricDataWarehouse = 24,
#pragma warning restore CS1591
		}
	}
}
