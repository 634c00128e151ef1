/*
 * Models a job that runs every N days at a fixed hour and minute in a given time zone, and exposes
 * it as a cron string and as a raw-data record.
 */
using System;
using CronExpressionDescriptor;
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Models.JobRepeatability
{
    public class DailyRepeatabilityModel : IRepeatabilityModel
    {
        public Enums.JobRepeatability Repeatability => Enums.JobRepeatability.Daily;

        public DailyRepeatabilityModel(int recurEvery, DateTime time, TimeZoneInfo timeZoneInfo)
        {
            RecurEvery = recurEvery;
            Hour = time.Hour;
            Minute = time.Minute;
            TimeZoneInfo = timeZoneInfo;
        }

        public int Hour { get; }
        public int Minute { get; }
        public TimeZoneInfo TimeZoneInfo { get; }
        public DateTime StartTime => new(2000, 1, 1, Hour, Minute, 0);

        public int RecurEvery { get; }
        public string CronExpression => $"{Minute} {Hour} */{RecurEvery} * *";
        public SchedulerJobRepeatabilityRawData RepeatabilityRawData => new(
            Repeatability,
            RecurEvery,
            null,
            null,
            null,
            null,
            StartTime,
            TimeZoneInfo
        );

    }
}
