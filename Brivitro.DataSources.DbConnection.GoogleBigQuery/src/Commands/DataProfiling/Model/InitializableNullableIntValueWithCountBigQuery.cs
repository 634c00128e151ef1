/*
 * Copies the "value" column of a BigQuery row as a nullable integer, and its "count" column, into
 * one value-with-count entry.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Model.Extensions;
using Google.Cloud.BigQuery.V2;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands.DataProfiling.Model
{
    public class InitializableNullableIntValueWithCountBigQuery : InitializableNullableIntValueWithCount, IInitializableBigQuery
    {
        public void Initialize(BigQueryRow dbDataReader)
        {
            // Read as int? so that a group holding no value can be stored as null next to its
            // count.
            Value = dbDataReader.Field<int?>("value");
            Count = dbDataReader.Field<long>("count");
        }
    }
}
