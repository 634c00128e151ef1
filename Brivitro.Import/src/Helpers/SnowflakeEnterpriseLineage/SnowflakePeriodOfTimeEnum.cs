/*
 * Turns a look-back amount and unit of time into a starting date counted back from the local
 * current time, and gives each unit's position for lookups. The unit is serialized to JSON by
 * name, not by number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Brivitro.Import.Helpers.SnowflakeEnterpriseLineage
{
    public class SnowflakePeriodOfTimeEnum
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum UnitOfTime
        {
            Days,
            Weeks,
            Months
        }
        

        /// <summary>
        /// A zero or negative value returns now, with no offset. Otherwise the value is negated so
        /// each branch moves back in time. For example, 3 Weeks gives now minus 21 days.
        /// </summary>
        public static DateTime GetDate(int value, UnitOfTime unitOfTime)
        {
            if (value <= 0) return DateTime.Now;
            value = -1 * value;

            switch (unitOfTime)
            {
                case UnitOfTime.Days:
                    return DateTime.Now.AddDays(value);
                case UnitOfTime.Weeks:
                    return DateTime.Now.AddDays(value * 7);
                case UnitOfTime.Months:
                    return GetDateFromMonths(value);
                default:
                    throw new Exception("Unsupported UnitOfTime value.");
            }
        }

        /// <summary>
        /// Returns the enum's ordinal: Days is 0, Weeks is 1 and Months is 2. Reordering the
        /// members changes these indexes.
        /// </summary>
        public static int GetLookupIndex(UnitOfTime unitOfTime)
        {
            return (int)unitOfTime;
        }

        /// <summary>
        /// Whole years are subtracted as 365 days each, then the rest as calendar months. Because
        /// C# integer division truncates toward zero, -14 gives -1 year and -2 months, which is now
        /// minus 365 days and then minus 2 months.
        /// </summary>
        private static DateTime GetDateFromMonths(int months)
        {
            var date = DateTime.Now;
            var years = months / 12;
            var monthsToAdd = months % 12;

            date = date.AddDays(years * 365);
            date = date.AddMonths(monthsToAdd);

            return date;
        }
    }
}
