/*
 * Copies the "minimum" and "maximum" columns of a BigQuery row, unchanged as strings, into the
 * profile of a text column.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Model.Extensions;
using Google.Cloud.BigQuery.V2;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands.DataProfiling.Model
{
    public class InitializableStringFieldGeneralStatisticsBigQuery : InitializableStringFieldGeneralStatistics, IInitializableBigQuery
    {
        public void Initialize(BigQueryRow dbDataReader)
        {
            // No exception handling, so a failed read reaches the caller and leaves Maximum unset.
            Minimum = dbDataReader.Field<string>("minimum");
            Maximum = dbDataReader.Field<string>("maximum");
        }
    }
}
