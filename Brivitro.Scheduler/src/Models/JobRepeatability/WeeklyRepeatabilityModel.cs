/*
 * Describes a weekly schedule on chosen weekdays at a time of day in a time zone, as a cron
 * expression that matches every day-of-month and every month.
 */
using Brivitro.Scheduler.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Scheduler.Models.JobRepeatability
{
    public class WeeklyRepeatabilityModel
        : IRepeatabilityModel
    {
        public Enums.JobRepeatability Repeatability => Enums.JobRepeatability.Weekly;

        public WeeklyRepeatabilityModel(IEnumerable<DayOfWeek> dayOfWeek,
            DateTime time,
            TimeZoneInfo timeZoneInfo)
        {
            this.DayOfWeek = dayOfWeek;
            this.Hour = time.Hour;
            this.Minute = time.Minute;
            this.TimeZoneInfo = timeZoneInfo;
        }

        public int Hour { get; }
        public int Minute { get; }
        public TimeZoneInfo TimeZoneInfo { get; }
        public DateTime StartTime => new DateTime(2000, 1, 1, Hour, Minute, 0);
        public IEnumerable<DayOfWeek> DayOfWeek { get; }
        /// <summary>
        /// Weekdays are written as numbers in ascending order, so Friday and Monday give "1,5", and
        /// at 9:00 the cron becomes "0 9 * * 1,5".
        /// </summary>
        private string DaysCronString => string.Join(',', DayOfWeek.OrderBy(x => (int)x).Select(x => (int)x));

        public string CronExpression => $"{Minute} {Hour} * * {DaysCronString}";

        /// <summary>
        /// Recorded with interval 1 and the weekday list as given; both days-of-month fields stay
        /// null.
        /// </summary>
        public SchedulerJobRepeatabilityRawData RepeatabilityRawData => new SchedulerJobRepeatabilityRawData(
            Repeatability,
            null,
            DayOfWeek,
            1,
            null,
            null,
            StartTime,
            TimeZoneInfo
        );
    }
}
