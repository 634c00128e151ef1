/*
 * Fills the minimum, maximum, average, standard deviation and variance of a numeric column from
 * one BigQuery row. Each statistic is read through GetNumericValue, so one unreadable column does
 * not stop the others from being set.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Model.Extensions;
using Google.Cloud.BigQuery.V2;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands.DataProfiling.Model
{
    public class InitializableNumericFieldGeneralStatisticsBigQuery : InitializableNumericFieldGeneralStatistics, IInitializableBigQuery
    {
        public void Initialize(BigQueryRow dbDataReader)
        {
            Minimum = GetNumericValue("minimum", dbDataReader);
            Maximum = GetNumericValue("maximum", dbDataReader);
            Average = GetNumericValue("average", dbDataReader);
            StandardDeviation = GetNumericValue("standard_deviation", dbDataReader);
            Variance = GetNumericValue("variance", dbDataReader);
        }

        /// <summary>
        /// Returns null when reading the column throws for any reason, for example a missing column
        /// or a value that cannot be converted to float.
        /// </summary>
        protected float? GetNumericValue(string readerFieldName, BigQueryRow dbDataReader)
        {
            try
            {
                return dbDataReader.Field<float?>(readerFieldName);
            }
            catch
            {
            }

            return null;
        }
    }
}
