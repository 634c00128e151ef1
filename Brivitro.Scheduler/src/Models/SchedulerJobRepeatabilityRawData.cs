/*
 * Raw recurrence input holding daily, weekly and monthly settings side by side, each nullable or a
 * sequence, plus an optional local start date and time zone.
 */
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Models;

public record SchedulerJobRepeatabilityRawData(
    Enums.JobRepeatability? Repeatability,
    int? DaysRecurForDailyRepeatability,
    IEnumerable<DayOfWeek> CheckedDaysOfWeekForWeeklyRepeatability,
    int? MonthsRecurForMonthlyRepeatability,
    DaysDeclarationType? DaysDeclarationTypeForMonthlyRepeatability,
    IEnumerable<int> CheckedDaysForMonthlyRepeatability,
    DateTime? StartDateLocal,
    TimeZoneInfo TimeZone
);
