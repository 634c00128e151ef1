/*
 * Reads the earliest and latest dates of a date column from the current reader row. The logical
 * names minimum and maximum are passed through GetColumnName first, and both values are read as
 * nullable.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableDateFieldGeneralStatistics : DateFieldGeneralStatistics, IInitializable
    {
        public void Initialize(DbDataReader dbDataReader)
        {
            Minimum = dbDataReader.Field<DateTime?>(dbDataReader.GetColumnName("minimum"));
            Maximum = dbDataReader.Field<DateTime?>(dbDataReader.GetColumnName("maximum"));
        }
    }
}
