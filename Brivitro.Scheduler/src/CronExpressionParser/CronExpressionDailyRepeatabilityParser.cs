/*
 * Turns a parsed cron expression into a daily repeatability model built from its day-of-month
 * recurrence interval, start time and time zone, or returns null when no such interval is set.
 */
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;

namespace Brivitro.Scheduler.CronExpressionParser
{
    public class CronExpressionDailyRepeatabilityParser : ICronExpressionParser
    {
        public IRepeatabilityModel Parse(CronExpression cronExpression)
        {
            if (!cronExpression.DayOfTheMonthRecur.HasValue)
            {
                return null;
            }

            return new DailyRepeatabilityModel(
                cronExpression.DayOfTheMonthRecur.Value,
                cronExpression.StartTaskDateTime.Value,
                cronExpression.TimeZone);
        }
    }
}
