/*
 * Maps one BigQuery result row onto a profiling result with a nullable double value and a count,
 * so generic query helpers can build it through IInitializableBigQuery.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Model.Extensions;
using Google.Cloud.BigQuery.V2;
using System;

namespace Brivitro.DataSources.DbConnection.GoogleBigquery.Commands.DataProfiling.Model
{
    public class InitializableDoubleValueWithCountColumnProfileBigQuery : InitializableDoubleValueWithCountColumnProfile, IInitializableBigQuery
    {
        public void Initialize(BigQueryRow bigQueryRow)
        {
            // The value is read as a nullable Single and then widened to double; a null stays
            // null.
            Value = (double?)GetNumericValue("value", bigQueryRow);
            // Unlike the value, a failure reading count is not caught and reaches the caller.
            Count = bigQueryRow.Field<long>("count");
        }

        /// <summary>
        /// Any exception from the read, such as a missing column or a value the row cannot give as
        /// Single?, is swallowed and yields null.
        /// </summary>
        protected Single? GetNumericValue(String readerFieldName, BigQueryRow dbDataReader)
        {
            try
            {
                return dbDataReader.Field<Single?>(readerFieldName);
            }
            catch { }
            return null;
        }
    }
}
