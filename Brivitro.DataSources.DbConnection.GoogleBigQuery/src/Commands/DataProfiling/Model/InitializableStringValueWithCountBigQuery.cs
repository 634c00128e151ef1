/*
 * Fills one text value and its occurrence count from a BigQuery row. A missing column is treated
 * differently from other read failures.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Model.Extensions;
using Google.Cloud.BigQuery.V2;
using System;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands.DataProfiling.Model
{
    public class InitializableStringValueWithCountBigQuery : InitializableStringValueWithCount, IInitializableBigQuery
    {
        public void Initialize(BigQueryRow dbDataReader)
        {
            try
            {
                Value = dbDataReader.Field<string>("value");
                Count = dbDataReader.Field<long>("count");
            }
            catch (IndexOutOfRangeException ex)
            {
                throw new IndexOutOfRangeException("This column doesn't exist.", ex);
            }
            catch (Exception)
            { //We don’t need to log it because a proper data handling is conducted
                Value = null;
                Count = 0;
            }
        }
    }
}
