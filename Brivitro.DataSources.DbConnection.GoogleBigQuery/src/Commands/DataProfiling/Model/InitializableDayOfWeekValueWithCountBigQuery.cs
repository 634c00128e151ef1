/*
 * Fills one day-of-week value and its row count from a BigQuery row whose day numbers run from 1
 * on Sunday to 7 on Saturday.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Model.Extensions;
using Google.Cloud.BigQuery.V2;
using System;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands.DataProfiling.Model
{
    public class InitializableDayOfWeekValueWithCountBigQuery : InitializableDayOfWeekValueWithCount, IInitializableBigQuery
    {
        public void Initialize(BigQueryRow dbDataReader)
        {
            try
            {
                // Subtracting 1 shifts these numbers onto DayOfWeek, so 1 gives Sunday (0) and 7
                // gives Saturday (6). The enum cast does not reject numbers outside that range. If
                // the read fails, Value is left unchanged.
                Value = (DayOfWeek)(dbDataReader.Field<int>("value") - 1);
            }
            catch (Exception)
            { //We don’t need to log it because a proper data handling is conducted
            }

            Count = dbDataReader.Field<long>("count");
        }
    }
}
