/*
 * Describes a single run at a given time and zone. With no cron expression, JobExecutor either
 * enqueues it at once or delays it until StartTime.
 */
using Brivitro.Scheduler.Enums;
using System;

namespace Brivitro.Scheduler.Models.JobRepeatability
{
    public class OneTimeRepeatabilityModel
        : IRepeatabilityModel
    {
        public Enums.JobRepeatability Repeatability => Enums.JobRepeatability.OneTime;

        public OneTimeRepeatabilityModel(DateTime time,
            TimeZoneInfo timeZoneInfo)
        {
            // The full date and time is kept, because it is compared with the current time to get
            // the delay.
            StartTime = time;
            TimeZoneInfo = timeZoneInfo;
        }
        
        public TimeZoneInfo TimeZoneInfo { get; }
        public DateTime StartTime { get; }

        public string CronExpression => null;

        /// <summary>
        /// Only the type, start time and zone are recorded; every other field is null.
        /// </summary>
        public SchedulerJobRepeatabilityRawData RepeatabilityRawData => new SchedulerJobRepeatabilityRawData(
            Repeatability,
            null,
            null,
            null,
            null,
            null,
            StartTime,
            TimeZoneInfo
        );
    }
}
