/*
 * Builds the Azure SQL Data Warehouse sampling clause. Views, external tables and serverless pools
 * get no clause. Other objects get the percent rounded to two places, with NOLOCK: 5.1234 gives
 * TABLESAMPLE(5.12 PERCENT) WITH (NOLOCK).
 */
using System;

namespace Brivitro.DataSources.QueryBuilders
{
    public class AzureSqlDataWarehouseQueryBuilderHelpers : SqlServerQueryBuilderHelpers
    {
        public override string GetTableSample(double tableSamplePercent, bool objectIsView, int? maxResults, bool objectIsExternalTable, bool isServerlessPoolType)
        {
            return objectIsView || isServerlessPoolType || objectIsExternalTable ? string.Empty : $"TABLESAMPLE({Math.Round(tableSamplePercent, 2).ToString(System.Globalization.CultureInfo.InvariantCulture)} PERCENT) WITH (NOLOCK)";
        }
    }
}
