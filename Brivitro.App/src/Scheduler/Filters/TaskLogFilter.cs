/*
 * Reports background-job timing to the scheduler tracking service through Hangfire state and
 * server hooks. When a job moves to processing, its enqueue time is read from storage and kept in
 * a dictionary shared by every instance of this filter. OnPerforming then subtracts that time from
 * the job's start time and reports the result as the processing delay. On success or failure the
 * finish is reported and the stored entry is dropped. Any exception is logged rather than
 * rethrown.
 */
using Brivitro.App.StewardHub.Services;
using Brivitro.Scheduler.Jobs;
using Hangfire.Common;
using Hangfire.Server;
using Hangfire.States;
using Hangfire.Storage;
using Serilog;
using System;
using System.Collections.Concurrent;

namespace Brivitro.App.Scheduler.Filters
{
    class TaskLogFilter : IServerFilter, IApplyStateFilter
    {
        private readonly ISchedulerTrackingService schedulerTrackingService;
        private readonly ILogger logger;
        /// <summary>
        /// Keyed by job id and holding UTC times, this is filled on the move to processing and
        /// emptied on success, failure or error, so the earlier hook must run first.
        /// </summary>
        private static readonly ConcurrentDictionary<string, DateTime> enqueuedTimeDictionary = new ConcurrentDictionary<string, DateTime>();

        public TaskLogFilter(ISchedulerTrackingService schedulerTrackingService, ILogger logger)
        {
            this.schedulerTrackingService = schedulerTrackingService;
            this.logger = logger;
        }

        /// <summary>
        /// Finish reporting happens in OnStateApplied instead.
        /// </summary>
        public void OnPerformed(PerformedContext context)
        {
        }

        public void OnPerforming(PerformingContext context)
        {
            try
            {
                var jobId = context.BackgroundJob.Id;
                // If the first argument does not implement IParams, this yields null and the next
                // line throws into the catch below.
                var scheduledJob = context.BackgroundJob.Job.Args[0] as IParams;
                var jobType = scheduledJob.JobType;
                var startedAt = DateTime.Parse(context.Connection.GetStateData(jobId).Data["StartedAt"]).ToUniversalTime();

                // With no stored enqueue time the delay stays zero. Example: enqueued 10:00:00 UTC
                // and started 10:00:05 UTC gives 5 seconds.
                TimeSpan perfomanceTime = TimeSpan.Zero;
                if (enqueuedTimeDictionary.ContainsKey(jobId))
                {
                    perfomanceTime = startedAt - enqueuedTimeDictionary[jobId];
                }
                this.schedulerTrackingService.TrackSchedulerExecutionStarted(taskType: jobType, processingDelay: perfomanceTime);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Tracking start of job execution");
            }
        }

        public void OnStateApplied(ApplyStateContext context, IWriteOnlyTransaction transaction)
        {
            try
            {
                // Read before branching so both finishing branches report the same retry count.
                var retryCount = context.GetJobParameter<int>("RetryCount");
                var jobId = context.BackgroundJob.Id;

                if (context.NewState is ProcessingState)
                {
                    var enqueuedAt = DateTime.Parse(context.Connection.GetStateData(jobId).Data["EnqueuedAt"]).ToUniversalTime();
                    // A repeat run of the same job id overwrites the older time, so the delay
                    // reflects the latest enqueue.
                    if (enqueuedTimeDictionary.ContainsKey(jobId))
                    {
                        enqueuedTimeDictionary[jobId] = enqueuedAt;
                    }
                    else
                    {
                        enqueuedTimeDictionary.TryAdd(jobId, enqueuedAt);
                    }
                }
                else if (context.NewState is SucceededState succeededState)
                {
                    var scheduledJob = context.BackgroundJob.Job.Args[0] as IParams;
                    var jobType = scheduledJob.JobType;
                    // PerformanceDuration is in milliseconds, so 1500 becomes 1.5 seconds.
                    var performanceDuration = TimeSpan.FromMilliseconds(succeededState.PerformanceDuration);
                    this.schedulerTrackingService.TrackSchedulerExecutionFinished(taskType: jobType, executionTime: performanceDuration, state: succeededState.Name, additionalInfo: string.Empty, retryCount: retryCount);
                    enqueuedTimeDictionary.TryRemove(jobId, out _);
                }
                else if (context.NewState is FailedState failedState)
                {
                    var scheduledJob = context.BackgroundJob.Job.Args[0] as IParams;
                    var jobType = scheduledJob.JobType;
                    string errorMessage = failedState?.Exception?.Message;
                    // Failures report zero execution time and pass the exception message, which
                    // may be null.
                    this.schedulerTrackingService.TrackSchedulerExecutionFinished(taskType: jobType, executionTime: TimeSpan.Zero, state: failedState.Name, additionalInfo: errorMessage, retryCount: retryCount);
                    enqueuedTimeDictionary.TryRemove(jobId, out _);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Tracking job execution in status {State}", context?.NewState?.Name ?? "Unknown");
                try
                {
                    // Removal is still attempted so a failed tracking call leaves no entry behind;
                    // the inner catch stops a second exception escaping.
                    enqueuedTimeDictionary.TryRemove(context.BackgroundJob.Id, out _);
                }
                catch { }
            }
        }

        public void OnStateUnapplied(ApplyStateContext context, IWriteOnlyTransaction transaction)
        {
        }
    }
}
