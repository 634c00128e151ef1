/*
 * Chooses the SQL dialect helper for a database. The shared database type is first mapped to a
 * profiling type, and a switch returns a new helper for that type. Each call returns a fresh
 * instance, and types with no case get null.
 */
using Brivitro.DataSources.Common.Enums;
using Brivitro.Shared.Enums;
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataSources.QueryBuilders
{
    public class QueryBuilderFactory
    {
        /// <summary>
        /// Callers must check for null, which is returned when the mapped profiling type matches no
        /// case.
        /// </summary>
        public static IQueryBuilderHelpers GetQueryBuilder(SharedDatabaseTypeEnum.DatabaseType databaseType)
        {
            // The switch is over the profiling type, not the shared type passed in. A database is
            // supported only when this mapping yields one of the profiling types listed below.
            var databaseProfilingType = ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(databaseType);
            switch(databaseProfilingType)
            {
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SqlServer:
                    return new SqlServerQueryBuilderHelpers();
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MySql:
                    return new MySqlQueryBuilderHelpers();
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MariaDb:
                    return new MariaDbQueryBuilderHelpers();
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Oracle:
                    return new OracleQueryBuilderHelpers();
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Snowflake:
                    return new SnowflakeQueryBuilderHelpers();
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.PostgreSql:
                    return new PostgreSqlQueryBuilderHelpers();
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Redshift:
                    return new RedshiftQueryBuilderHelpers();
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Vertica:
                    return new VerticaQueryBuilderHelpers();
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Db2:
                    return new Db2QueryBuilderHelpers();
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SapAse:
                    return new SapAseQueryBuilderHelpers();
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SapHana:
                    return new SapHanaQueryBuilderHelpers();
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.GoogleBigQuery:
                    return new GoogleBigQueryQueryBuilderHelpers();
                // Fabric inherits from the Azure helper and differs only in dropping the sampling
                // clause.
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.AzureSqlDataWarehouse:
                    return new AzureSqlDataWarehouseQueryBuilderHelpers();
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MsFabricDataWarehouse:
                    return new MsFabricDataWarehouseQueryBuilderHelpers();
            }

            // Reached for any profiling type not listed above.
            return null;
        }
    }
}
