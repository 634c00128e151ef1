/*
 * Reads a day-of-week value and its count, where the day uses ISO numbering.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableDayOfWeekIsoValueWithCount : DayOfWeekValueWithCount, IInitializable
    {
        public void Initialize(DbDataReader dbDataReader)
        {
            try
            {
                int? value = dbDataReader.Field<int?>(dbDataReader.GetColumnName("value"));
                // ISO numbers Monday 1 to Sunday 7, while DayOfWeek has Sunday as 0, so 7 becomes
                // 0 and 1 to 6 keep their number; for example, 3 gives Wednesday.
                value = (value == 7) ? 0 : value;
                Value = (DayOfWeek?)(value);
            }
            catch (Exception)
            {
            }
            // Count is read even when reading the day failed, because any exception above is
            // swallowed and Value keeps its earlier value.
            Count = dbDataReader.Field<long>(dbDataReader.GetColumnName("count"));
        }
    }
}
