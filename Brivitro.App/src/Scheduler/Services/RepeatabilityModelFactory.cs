/*
 * Turns a job's raw repeatability settings into a repeatability model, or into null when the
 * settings are incomplete. Create switches on the repeatability kind and, within each kind, tests
 * conditions in order, returning the first model whose inputs are all present. Weekly and monthly
 * settings that select every day become a daily model with an interval of one, so a schedule
 * covering all days gets one form whichever settings produced it. The time zone is passed
 * unchanged to every model.
 */
#nullable enable
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;

namespace Brivitro.App.Scheduler.Services;

public class RepeatabilityModelFactory : IRepeatabilityModelFactory
{
    /// <summary>
    /// Returns null when Repeatability is unset, when the kind matches no case, or when a case's
    /// required values are missing, so callers must handle null.
    /// </summary>
    public IRepeatabilityModel? Create(SchedulerJobRepeatabilityRawData repeatabilityRawData)
    {
        if (repeatabilityRawData.Repeatability.HasValue)
        {
            switch (repeatabilityRawData.Repeatability)
            {
                case JobRepeatability.Daily:
                {
                    // A null, zero or negative interval fails the `is > 0` pattern. For example, 3
                    // is passed to the daily model, while 0 falls through to break and null.
                    if (repeatabilityRawData.DaysRecurForDailyRepeatability is > 0 &&
                        repeatabilityRawData.StartDateLocal.HasValue)
                    {
                        return new DailyRepeatabilityModel(repeatabilityRawData.DaysRecurForDailyRepeatability.Value,
                            repeatabilityRawData.StartDateLocal.Value, repeatabilityRawData.TimeZone);
                    }

                    break;
                }

                case JobRepeatability.Weekly:
                {
                    // All seven weekdays checked means every day, so this test comes before the
                    // general weekly case, which would otherwise accept it.
                    if (repeatabilityRawData.CheckedDaysOfWeekForWeeklyRepeatability?.Count() == 7 &&
                        repeatabilityRawData.StartDateLocal.HasValue)
                    {
                        return new DailyRepeatabilityModel(1, repeatabilityRawData.StartDateLocal.Value,
                            repeatabilityRawData.TimeZone);
                    }

                    if (repeatabilityRawData.CheckedDaysOfWeekForWeeklyRepeatability?.Any() == true &&
                        repeatabilityRawData.StartDateLocal.HasValue)
                    {
                        return new WeeklyRepeatabilityModel(repeatabilityRawData.CheckedDaysOfWeekForWeeklyRepeatability,
                            repeatabilityRawData.StartDateLocal.Value, repeatabilityRawData.TimeZone);
                    }

                    break;
                }

                case JobRepeatability.Monthly:
                {
                    // Only a one-month interval with all 31 days checked becomes daily. With 31
                    // days but an interval of 2, the next branch builds a monthly model instead.
                    if (repeatabilityRawData.DaysDeclarationTypeForMonthlyRepeatability == DaysDeclarationType.DaysOfMonth
                        && repeatabilityRawData.CheckedDaysForMonthlyRepeatability?.Count() == 31
                        && repeatabilityRawData.MonthsRecurForMonthlyRepeatability == 1 &&
                        repeatabilityRawData.StartDateLocal.HasValue)
                    {
                        return new DailyRepeatabilityModel(1, repeatabilityRawData.StartDateLocal.Value,
                            repeatabilityRawData.TimeZone);
                    }

                    if (repeatabilityRawData.DaysDeclarationTypeForMonthlyRepeatability == DaysDeclarationType.DaysOfMonth
                        && repeatabilityRawData.CheckedDaysForMonthlyRepeatability?.Any() == true &&
                        repeatabilityRawData.MonthsRecurForMonthlyRepeatability.HasValue &&
                        repeatabilityRawData.StartDateLocal.HasValue)
                    {
                        return new MonthlyRepeatabilityModel(repeatabilityRawData.MonthsRecurForMonthlyRepeatability.Value,
                            repeatabilityRawData.CheckedDaysForMonthlyRepeatability,
                            repeatabilityRawData.StartDateLocal.Value, repeatabilityRawData.TimeZone);
                    }
                    
                    // The days-of-week form builds the model from the interval and start date
                    // alone, and no day list is passed.
                    if (repeatabilityRawData.DaysDeclarationTypeForMonthlyRepeatability == DaysDeclarationType.DaysOfWeek
                        && repeatabilityRawData.MonthsRecurForMonthlyRepeatability.HasValue &&
                        repeatabilityRawData.StartDateLocal.HasValue)
                    {
                        return new MonthlyRepeatabilityModel(repeatabilityRawData.MonthsRecurForMonthlyRepeatability.Value,
                            repeatabilityRawData.StartDateLocal.Value, repeatabilityRawData.TimeZone);
                    }

                    break;
                }

                case JobRepeatability.OneTime:
                {
                    // Unlike the other kinds, OneTime builds its model without first checking that
                    // a start date is present.
                    return new OneTimeRepeatabilityModel(repeatabilityRawData.StartDateLocal!.Value,
                        repeatabilityRawData.TimeZone);
                }
            }
        }

        return null;
    }
}
