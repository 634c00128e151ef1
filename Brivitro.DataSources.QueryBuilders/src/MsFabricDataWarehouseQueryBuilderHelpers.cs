/*
 * Fabric warehouse dialect that keeps the Azure SQL Data Warehouse behavior but never adds a
 * sampling clause, whatever arguments are passed.
 */
namespace Brivitro.DataSources.QueryBuilders
{
    public class MsFabricDataWarehouseQueryBuilderHelpers : AzureSqlDataWarehouseQueryBuilderHelpers
    {
        public override string GetTableSample(double tableSamplePercent, bool objectIsView, int? maxResults, bool objectIsExternalTable, bool isServerlessPoolType)
        {
            return string.Empty;
        }
    }
}
