/*
 * Fills one day-of-week value and its row count from a BigQuery row whose day numbers run from 1
 * on Monday to 7 on Sunday.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Model.Extensions;
using Google.Cloud.BigQuery.V2;
using System;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands.DataProfiling.Model
{
    public class InitializableDayOfWeekIsoValueWithCountBigQuery : InitializableDayOfWeekIsoValueWithCount, IInitializableBigQuery
    {
        public void Initialize(BigQueryRow bigQueryRow)
        {
            try
            {
                // The modulo maps these numbers onto DayOfWeek: 7 % 7 = 0 gives Sunday, and 3
                // stays 3, which is Wednesday. A null value stays null. If the read throws, Value
                // keeps its earlier value and Count is still read.
                Value = (DayOfWeek?)(bigQueryRow.Field<int?>("value") % 7);
            }
            catch (Exception)
            { //We don’t need to log it because a proper data handling is conducted
            }

            Count = bigQueryRow.Field<long>("count");
        }
    }
}
