/*
 * Describes a monthly schedule as two parts, which months and which days, together with a time of
 * day and a time zone, and turns them into a five-field cron expression. Six constructors cover
 * each pairing of months, given as a list or as a recurrence interval, with days, given as the
 * last day, a list of days or an ordinal weekday. The cron string drives recurring scheduling, and
 * the raw data form records the same schedule in a flatter shape.
 */
using Cronos;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Exceptions;
using Brivitro.Scheduler.Models.DaysDeclarations;
using Brivitro.Scheduler.Models.MonthsDeclarations;
using System;
using System.Collections.Generic;

namespace Brivitro.Scheduler.Models.JobRepeatability;

public class MonthlyRepeatabilityModel
    : IRepeatabilityModel
{
    public Enums.JobRepeatability Repeatability => Enums.JobRepeatability.Monthly;
    /// <summary>
    /// Hour and Minute come from the time argument; its date and seconds are dropped.
    /// </summary>
    public int Hour { get; }
    public int Minute { get; }
    public TimeZoneInfo TimeZoneInfo { get; }
    /// <summary>
    /// The fixed date only carries the time of day. JobExecutor takes the recurring path for this
    /// model because CronExpression is never empty: it either returns text or throws.
    /// </summary>
    public DateTime StartTime => new DateTime(2000, 1, 1, Hour, Minute, 0);
    public IMonthsDeclaration MonthsDeclaration { get; }
    public IDaysDeclaration DaysDeclaration { get; }

    /// <summary>
    /// Each constructor builds both declarations from its own arguments and copies the hour, minute
    /// and zone the same way.
    /// </summary>
    public MonthlyRepeatabilityModel(IEnumerable<int> selectedMonths,
        DateTime time,
        TimeZoneInfo timeZoneInfo)
    {
        this.MonthsDeclaration = new SelectedMonthsDeclaration(selectedMonths);
        this.DaysDeclaration = new LastDayDeclaration();
        this.Hour = time.Hour;
        this.Minute = time.Minute;
        this.TimeZoneInfo = timeZoneInfo;
    }

    public MonthlyRepeatabilityModel(IEnumerable<int> selectedMonths,
        IEnumerable<int> selectedDays,
        DateTime time,
        TimeZoneInfo timeZoneInfo)
    {
        this.MonthsDeclaration = new SelectedMonthsDeclaration(selectedMonths);
        this.DaysDeclaration = new SelectedDaysDeclaration(selectedDays);
        this.Hour = time.Hour;
        this.Minute = time.Minute;
        this.TimeZoneInfo = timeZoneInfo;
    }

    public MonthlyRepeatabilityModel(IEnumerable<int> selectedMonths,
        DayOfWeek selectedDay,
        DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability selectedOrdinality,
        DateTime time,
        TimeZoneInfo timeZoneInfo)
    {
        this.MonthsDeclaration = new SelectedMonthsDeclaration(selectedMonths);
        this.DaysDeclaration = new OrdinalDayDeclaration(selectedDay, selectedOrdinality);
        this.Hour = time.Hour;
        this.Minute = time.Minute;
        this.TimeZoneInfo = timeZoneInfo;
    }

    /// <summary>
    /// The interval constructors take recurEvery as the month step, which RepeatabilityRawData
    /// later reports back.
    /// </summary>
    public MonthlyRepeatabilityModel(int recurEvery,
        DateTime time,
        TimeZoneInfo timeZoneInfo)
    {
        this.MonthsDeclaration = new RecuringMonthsDeclaration(recurEvery);
        this.DaysDeclaration = new LastDayDeclaration();
        this.Hour = time.Hour;
        this.Minute = time.Minute;
        this.TimeZoneInfo = timeZoneInfo;
    }

    public MonthlyRepeatabilityModel(int recurEvery,
        IEnumerable<int> selectedDays,
        DateTime time,
        TimeZoneInfo timeZoneInfo)
    {
        this.MonthsDeclaration = new RecuringMonthsDeclaration(recurEvery);
        this.DaysDeclaration = new SelectedDaysDeclaration(selectedDays);
        this.Hour = time.Hour;
        this.Minute = time.Minute;
        this.TimeZoneInfo = timeZoneInfo;
    }

    public MonthlyRepeatabilityModel(int recurEvery,
        DayOfWeek selectedDay,
        DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability selectedOrdinality,
        DateTime time,
        TimeZoneInfo timeZoneInfo)
    {
        this.MonthsDeclaration = new RecuringMonthsDeclaration(recurEvery);
        this.DaysDeclaration = new OrdinalDayDeclaration(selectedDay, selectedOrdinality);
        this.Hour = time.Hour;
        this.Minute = time.Minute;
        this.TimeZoneInfo = timeZoneInfo;
    }

    public string CronExpression
    {
        get
        {
            // Day-of-month and last-day declarations fill the third field and leave day-of-week as
            // *. An ordinal weekday fills the fifth field and leaves day-of-month as *. Any other
            // declaration type throws DaysDeclarationTypeNotImplementedException naming this
            // property. For example, minute 30, hour 9 and days {15, 1} give a string that starts
            // "30 9 1,15 " and ends with the months field and "*".
            var returnCronString = DaysDeclaration.DaysDeclarationType switch
            {
                DaysDeclarationType.DaysOfMonth or DaysDeclarationType.LastDay => $"{Minute} {Hour} {DaysDeclaration.CronExpression} {MonthsDeclaration.CronExpression} *",
                DaysDeclarationType.DaysOfWeek => $"{Minute} {Hour} * {MonthsDeclaration.CronExpression} {DaysDeclaration.CronExpression}",
                _ => throw new DaysDeclarationTypeNotImplementedException(DaysDeclaration.DaysDeclarationType,
                    $"{nameof(MonthlyRepeatabilityModel)}.{nameof(CronExpression)}"),
            };

            // The string is rebuilt on every read from the current declarations.
            return returnCronString;
        }
    }

    /// <summary>
    /// Builds a new raw data object on every read.
    /// </summary>
    public SchedulerJobRepeatabilityRawData RepeatabilityRawData => GetRepeatabilityRawData();

    /// <summary>
    /// Only last-day and selected-days declarations produce raw data. An ordinal weekday
    /// declaration returns null here, whatever the months declaration is. The raw data holds only a
    /// month interval, so selected months are written as every month.
    /// </summary>
    private SchedulerJobRepeatabilityRawData GetRepeatabilityRawData()
    {
        // Last-day schedules have no day list, so only the declaration type records the day
        // choice.
        if (DaysDeclaration is LastDayDeclaration lastDayDeclaration)
        {
            return new SchedulerJobRepeatabilityRawData(
                Repeatability,
                null,
                null,
                (MonthsDeclaration as RecuringMonthsDeclaration)?.RecurEvery ?? 1,
                lastDayDeclaration.DaysDeclarationType,
                null,
                StartTime,
                TimeZoneInfo
            );
        }

        // Selected days keep their list as given, unsorted, unlike the sorted cron form.
        if (DaysDeclaration is SelectedDaysDeclaration selectedDaysDeclaration)
        {
            return new SchedulerJobRepeatabilityRawData(
                Repeatability,
                null,
                null,
                (MonthsDeclaration as RecuringMonthsDeclaration)?.RecurEvery ?? 1,
                selectedDaysDeclaration.DaysDeclarationType,
                selectedDaysDeclaration.Days,
                StartTime,
                TimeZoneInfo
            );
        }

        return null;
    }
}
