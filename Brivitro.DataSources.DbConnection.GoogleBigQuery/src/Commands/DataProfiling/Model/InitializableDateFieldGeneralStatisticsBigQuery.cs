/*
 * Fills the lower and upper bounds of a date column's profile from the "minimum" and "maximum"
 * columns of one BigQuery row, each read as a nullable DateTime.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Model.Extensions;
using Google.Cloud.BigQuery.V2;
using System;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands.DataProfiling.Model
{
    public class InitializableDateFieldGeneralStatisticsBigQuery : InitializableDateFieldGeneralStatistics, IInitializableBigQuery
    {
        public void Initialize(BigQueryRow bigQueryRow)
        {
            Minimum = bigQueryRow.Field<DateTime?>("minimum");
            Maximum = bigQueryRow.Field<DateTime?>("maximum");
        }
    }
}
