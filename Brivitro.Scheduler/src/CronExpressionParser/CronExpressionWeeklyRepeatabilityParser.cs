/*
 * Builds a weekly schedule model from a parsed cron expression, carrying its weekdays, start time
 * and time zone, or returns null when no weekdays are set.
 */
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Scheduler.CronExpressionParser
{
    public class CronExpressionWeeklyRepeatabilityParser : ICronExpressionParser
    {
        /// <summary>
        /// Returns null when the days-of-week collection is null or empty.
        /// </summary>
        public IRepeatabilityModel Parse(CronExpression cronExpression)
        {
            if (cronExpression.DaysOfTheWeek.IsNullOrEmpty())
            {
                return null;
            }

            // StartTaskDateTime must be set by this point, since reading Value on an empty
            // nullable throws instead of returning null.
            return new WeeklyRepeatabilityModel(
                cronExpression.DaysOfTheWeek,
                cronExpression.StartTaskDateTime.Value,
                cronExpression.TimeZone);
        }
    }
}
