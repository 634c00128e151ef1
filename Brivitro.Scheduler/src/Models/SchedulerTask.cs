/*
 * Builds a read-only view of a Hangfire recurring job: a humanized cron description in the job's
 * time zone, its parameters and type taken from the first argument, and run times converted to
 * local time.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Hangfire.Storage;
using System;

namespace Brivitro.Scheduler.Models
{
    public class SchedulerTask
    {
        public IParams Params { get; }
        public string Id { get; }
        public JobType Type { get; }
        public DateTime? CreatedAt { get; }
        public string CronDescription { get; }
        public DateTime? LastExecution { get; }
        public string LastExecutionId { get; }
        public string LastExecutionState { get; }
        public DateTime? NextExecution { get; }
        public string TimeZoneName { get; }

        public SchedulerTask()
        { }

        public SchedulerTask(RecurringJobDto recurringJobDto)
        {
            // FindSystemTimeZoneById throws when the stored zone id is unknown on this machine;
            // the same zone supplies both the description and the name.
            var timezone = TimeZoneInfo.FindSystemTimeZoneById(recurringJobDto.TimeZoneId);
            this.Id = recurringJobDto.Id;
            this.CronDescription = CronExpressionHumanizer.Humanize(recurringJobDto.Cron, timezone);
            // The job's first argument must be an IParams, because `as` gives null for any other
            // type and JobType is then read from it.
            IParams args = recurringJobDto.Job.Args[0] as IParams;
            Params = args;
            Type = args.JobType;
            this.CreatedAt = recurringJobDto.CreatedAt?.ToLocalTime();
            this.LastExecution = recurringJobDto.LastExecution?.ToLocalTime();
            this.LastExecutionId = recurringJobDto.LastJobId;
            this.LastExecutionState = recurringJobDto.LastJobState;
            this.NextExecution = recurringJobDto.NextExecution?.ToLocalTime();
            this.TimeZoneName = timezone.StandardName;
        }
    }
}
