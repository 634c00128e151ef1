/*
 * Reads a day-of-week value and its count, where days are numbered 1 to 7 starting on Sunday.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableDayOfWeekValueWithCount : DayOfWeekValueWithCount, IInitializable
    {
        public void Initialize(DbDataReader dbDataReader)
        {
            try
            {
                // Subtracting one maps 1 to Sunday (0) and 7 to Saturday (6). A failed read leaves
                // Value unchanged, and Count is still read below.
                Value = (DayOfWeek)(dbDataReader.Field<int>(dbDataReader.GetColumnName("value")) - 1);
            }
            catch (Exception)
            {
            }
            Count = dbDataReader.Field<long>(dbDataReader.GetColumnName("count"));
        }
    }
}
