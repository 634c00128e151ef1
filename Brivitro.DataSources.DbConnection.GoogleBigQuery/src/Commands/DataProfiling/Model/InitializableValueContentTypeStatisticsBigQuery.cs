/*
 * Fills a row count and its content-type category from the "count" and "type" columns of one
 * BigQuery row.
 */
using Brivitro.DataSources.Base.DataProfiling.Enums;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Model.Extensions;
using Google.Cloud.BigQuery.V2;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands.DataProfiling.Model
{
    public class InitializableValueContentTypeStatisticsBigQuery : InitializableValueContentTypeStatistics, IInitializableBigQuery
    {
        public void Initialize(BigQueryRow bigQueryRow)
        {
            Count = bigQueryRow.Field<long>("count");
            // The "type" text is turned into the enum by GetEnumValue. Count is assigned first, so
            // it is already set if this conversion throws.
            FieldValueContentType = FieldValueContentTypeEnum.GetEnumValue(bigQueryRow.Field<string>("type"));
        }
    }
}
