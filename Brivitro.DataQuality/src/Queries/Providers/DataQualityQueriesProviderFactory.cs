/*
 * Picks the dialect-specific query provider for a database type, giving it query-builder helpers
 * created for that same type. Types not listed in the switch get the base provider.
 */
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.QueryBuilders;
using Brivitro.Shared.Enums;

namespace Brivitro.DataQuality.Queries.Providers
{
    public class DataQualityQueriesProviderFactory
    {
        public static IDataQualityQueriesProvider GetProvider(SharedDatabaseTypeEnum.DatabaseType databaseType)
        {
            // The switch runs on the profiling type mapped from the shared type, while the helpers
            // are built from the original shared type.
            ProfilingDatabaseTypeEnum.ProfilingDatabaseType databaseTypeEnum = ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(databaseType);
            var helpers = QueryBuilderFactory.GetQueryBuilder(databaseType);
            
            switch (databaseTypeEnum)
            {
                // The three SQL Server-family targets share one provider.
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SqlServer:
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MsFabricDataWarehouse:
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.AzureSqlDataWarehouse:
                    return new SqlServerDataQualityQueriesProvider(helpers);

                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Snowflake:
                    return new SnowflakeDataQualityQueriesProvider(helpers);

                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Oracle:
                    return new OracleDataQualityQueriesProvider(helpers);

                // Any profiling type without its own case falls back to the base provider and its
                // generic SQL.
                default:
                    return new BaseDataQualityQueriesProvider(helpers);
            }
        }
    }
}
