/*
 * Extension methods turn scheduler enums into display labels, cron ordinal tokens and numeric id
 * strings, and sort job types into database tasks or not. Cron() yields the '#n' and 'L' tokens
 * that DaysOrdinalRepeatabilityEnum.StringToType reads back, so the two switches must list the
 * same tokens.
 */
using Brivitro.Scheduler.Exceptions;
using System;

namespace Brivitro.Scheduler.Enums
{
    public static class EnumExtensions
    {
        private const string ONE_TIME = "One time";
        private const string DAILY = "Daily";
        private const string WEEKLY = "Weekly";
        private const string MONTHLY = "Monthly";
        private const string FIRST = "First";
        private const string SECOND = "Second";
        private const string THIRD = "Third";
        private const string FOURTH = "Fourth";
        private const string FIFTH = "Fifth";
        /// <summary>
        /// Public, unlike the other labels, so code outside this class can compare against the
        /// 'Last' label.
        /// </summary>
        public const string LAST = "Last";

        public static string Description(this JobRepeatability taskRepeatability)
        {
            // Any value outside the four listed members, such as one cast from an unlisted
            // integer, returns null.
            return taskRepeatability switch
            {
                JobRepeatability.OneTime => ONE_TIME,
                JobRepeatability.Daily => DAILY,
                JobRepeatability.Weekly => WEEKLY,
                JobRepeatability.Monthly => MONTHLY,
                _ => null
            };
        }


        public static string Description(this DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability taskRepeatability)
        {
            return taskRepeatability switch
            {
                DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.First => FIRST,
                DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Second => SECOND,
                DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Third => THIRD,
                DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Fourth => FOURTH,
                DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Fifth => FIFTH,
                DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Last => LAST,
                _ => null
            };
        }

        public static string Cron(this DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability taskRepeatability)
        {
            // Gives the day-of-week ordinal suffix of a cron expression: Third gives '#3' and Last
            // gives 'L'. An unlisted value returns null.
            return taskRepeatability switch
            {
                DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.First => "#1",
                DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Second => "#2",
                DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Third => "#3",
                DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Fourth => "#4",
                DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Fifth => "#5",
                DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Last => "L",
                _ => null
            };
        }


        /// <summary>
        /// Exactly these four job types count as database tasks; RefreshLookupsByDatabaseId is
        /// among them although TaskTypes.AllowedDatabaseTypes does not list it.
        /// </summary>
        public static bool IsDatabaseTask(this JobType jobType)
        {
            return jobType.Equals(JobType.ImportConnector)
                || jobType.Equals(JobType.RefreshLookupsByDatabaseId)
                || jobType.Equals(JobType.RefreshDataProfiling)
                || jobType.Equals(JobType.DataQuality);
        }

        /// <summary>
        /// Returns the underlying integer value as text with invariant culture, so the id is the
        /// same under every locale; a member whose value is 3 gives "3".
        /// </summary>
        public static string ToId(this JobType taskType)
        {
            return ((int)taskType).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
