/*
 * Copies the "value" column of a BigQuery row as a non-nullable integer, and its "count" column as
 * a long, into one value-with-count entry.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Model.Extensions;
using Google.Cloud.BigQuery.V2;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands.DataProfiling.Model
{
    public class InitializableIntValueWithCountBigQuery : InitializableIntValueWithCount, IInitializableBigQuery
    {
        public void Initialize(BigQueryRow bigQueryRow)
        {
            // There is no catch here, so a value that cannot be read as int reaches the caller.
            Value = bigQueryRow.Field<int>("value");
            Count = bigQueryRow.Field<long>("count");
        }
    }
}
