/*
 * Common shape of every repeatability model: its kind, cron expression, raw data, start time and
 * time zone.
 */
using System;
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Models.JobRepeatability
{
    public interface IRepeatabilityModel
    {
        Enums.JobRepeatability Repeatability { get; }
        string CronExpression { get; }
        SchedulerJobRepeatabilityRawData RepeatabilityRawData { get; }
        DateTime StartTime { get; }
        TimeZoneInfo TimeZoneInfo { get; }
    }
}
