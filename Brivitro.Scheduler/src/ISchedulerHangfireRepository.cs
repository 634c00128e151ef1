/*
 * Repository contract over Hangfire storage, marked obsolete so that callers obtain it through
 * ISchedulerHangfireRepositoryProvider instead, which raises a warning rather than an error. It
 * exposes the raw Hangfire job manager, client, storage, monitoring API and storage connection.
 * Alongside these sit task operations keyed by string task id and execution operations keyed by
 * numeric execution id.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Brivitro.Scheduler.Models;
using Hangfire;
using Hangfire.Storage;
using Hangfire.Storage.Monitoring;

namespace Brivitro.Scheduler
{
    [Obsolete("Use ISchedulerHangfireRepositoryProvider instead.")]
    public interface ISchedulerHangfireRepository
    {
        RecurringJobManager RecurringJobManager { get; }
        BackgroundJobClient BackgroundJobClient { get; }
        JobStorage JobStorage { get; }
        IMonitoringApi MonitoringApi { get; }
        IStorageConnection StorageConnection { get; }

        void DeleteTask(string taskId);

        void TriggerTask(string taskId);

        HashSet<string> GetAllTasksIds();

        bool AnyTaskScheduled();

        IEnumerable<SchedulerTask> GetTasks();
        RecurringJobDto GetRecurringJob(string taskId);
        IEnumerable<SchedulerAgent> GetAgents();
        JobDetailsDto ExecutionDetails(long executionId);
        void DeleteExecution(long executionId);
    }
}
