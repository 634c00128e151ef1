/*
 * Fills length statistics for a text column from one BigQuery row. The minimum and maximum lengths
 * are read as long?, and the average, standard deviation and variance as float?.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Model.Extensions;
using Google.Cloud.BigQuery.V2;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands.DataProfiling.Model
{
    public class InitializableStringFieldLengthGeneralStatisticsBigQuery : InitializableStringFieldLengthGeneralStatistics, IInitializableBigQuery
    {
        public void Initialize(BigQueryRow dbDataReader)
        {
            // Unlike the numeric profile, these reads are not guarded, so any read failure reaches
            // the caller.
            Minimum = dbDataReader.Field<long?>("minimum");
            Maximum = dbDataReader.Field<long?>("maximum");
            Average = dbDataReader.Field<float?>("average");
            StandardDeviation = dbDataReader.Field<float?>("standard_deviation");
            Variance = dbDataReader.Field<float?>("variance");
        }
    }
}
