/*
 * Maps a parsed cron expression onto one of six MonthlyRepeatabilityModel constructor shapes,
 * checked in a fixed order: last day of the month first, then explicit days of the month, then an
 * ordinal weekday. Each day form is paired with a month recurrence interval when MonthsRecur has a
 * value, and with the explicit Months set otherwise. The first matching branch wins, so an
 * expression with both the last-day flag and a day list yields a last-day model.
 */
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Scheduler.CronExpressionParser
{
    public class CronExpressionMonthlyRepeatabilityParser : ICronExpressionParser
    {
        public IRepeatabilityModel Parse(CronExpression cronExpression)
        {
            // Last-day form, which reads neither the day list nor the weekday fields, so both are
            // ignored even when set.
            if (cronExpression.IsLastDayInTheMonth && cronExpression.MonthsRecur.HasValue)
            {
                return new MonthlyRepeatabilityModel(
                    cronExpression.MonthsRecur.Value,
                    cronExpression.StartTaskDateTime.Value,
                    cronExpression.TimeZone);
            }

            if (cronExpression.IsLastDayInTheMonth && !cronExpression.MonthsRecur.HasValue)
            {
                return new MonthlyRepeatabilityModel(
                    cronExpression.Months,
                    cronExpression.StartTaskDateTime.Value,
                    cronExpression.TimeZone);
            }

            // The days-of-month form is only reached when IsLastDayInTheMonth is false.
            if (!cronExpression.DaysOfTheMonth.IsNullOrEmpty() && cronExpression.MonthsRecur.HasValue)
            {
                return new MonthlyRepeatabilityModel(
                    cronExpression.MonthsRecur.Value,
                    cronExpression.DaysOfTheMonth,
                    cronExpression.StartTaskDateTime.Value,
                    cronExpression.TimeZone);
            }

            if (!cronExpression.DaysOfTheMonth.IsNullOrEmpty() && !cronExpression.MonthsRecur.HasValue)
            {
                return new MonthlyRepeatabilityModel(
                    cronExpression.Months,
                    cronExpression.DaysOfTheMonth,
                    cronExpression.StartTaskDateTime.Value,
                    cronExpression.TimeZone);
            }

            // The ordinal weekday form needs both the weekday and its ordinal, and only one of
            // them is not enough to match.
            if (cronExpression.DayOfTheWeek.HasValue && cronExpression.DaysOrdinalRepeatability.HasValue && cronExpression.MonthsRecur.HasValue)
            {
                return new MonthlyRepeatabilityModel(
                    cronExpression.MonthsRecur.Value,
                    cronExpression.DayOfTheWeek.Value,
                    cronExpression.DaysOrdinalRepeatability.Value,
                    cronExpression.StartTaskDateTime.Value,
                    cronExpression.TimeZone);
            }

            if (cronExpression.DayOfTheWeek.HasValue && cronExpression.DaysOrdinalRepeatability.HasValue && !cronExpression.MonthsRecur.HasValue)
            {
                return new MonthlyRepeatabilityModel(
                    cronExpression.Months,
                    cronExpression.DayOfTheWeek.Value,
                    cronExpression.DaysOrdinalRepeatability.Value,
                    cronExpression.StartTaskDateTime.Value,
                    cronExpression.TimeZone);
            }
            
            // Reached when no day form is complete, for example a weekday without an ordinal, so
            // callers get null instead of an exception.
            return null;
        }
    }
}
