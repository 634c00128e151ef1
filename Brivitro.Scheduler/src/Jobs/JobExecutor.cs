/*
 * Hands one job to Hangfire in one of three ways, chosen by its repeatability: a recurring job
 * keyed by the task id when a cron expression is present, a delayed job when the start time is
 * still ahead, or an immediate enqueue otherwise. Each path registers
 * ISchedulerJob<TParams>.ExecuteAsync with the stored parameters and returns the id that path
 * yields. The repository, and with it the Hangfire clients, is fetched from the provider on each
 * Execute call.
 */
using Hangfire;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models.JobRepeatability;
using System;

namespace Brivitro.Scheduler.Jobs;

public class JobExecutor<TParams> : IJobExecutor
    where TParams : IParams
{
    private readonly TParams parameters;
    private readonly IRepeatabilityModel repeatability;
    private readonly string taskId;

    public JobExecutor(TParams parameters, IRepeatabilityModel repeatability, string taskId) 
    {
        this.parameters = parameters;
        this.repeatability = repeatability;
        this.taskId = taskId;
    }

    public string GetTaskId()
    {
        return taskId;
    }

    public JobType GetTaskType()
    {
        return parameters.JobType;
    }

    public string Execute(ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider)
    {
        var repository = schedulerHangfireRepositoryProvider.GetRepository();

        if (!string.IsNullOrEmpty(repeatability?.CronExpression))
            return QueueJob(repository.RecurringJobManager);

        // The current time is taken in the model's zone, or the local zone when there is none, so
        // that it compares with StartTime as wall-clock time. For example, a start of 14:00 at
        // 13:30 gives a 30-minute delay.
        var now = TimeZoneInfo.ConvertTime(DateTime.Now, repeatability?.TimeZoneInfo ?? TimeZoneInfo.Local);
        var startTime = repeatability?.StartTime - now;
        // A missing model, a null difference, or a start time that is now or past falls through to
        // an immediate enqueue.
        if (startTime.HasValue && startTime.Value.TotalMilliseconds > 0)
            return FireAndForgetDelayed(repository.BackgroundJobClient, startTime.Value);

        return FireAndForget(repository.BackgroundJobClient);
    }

    private string QueueJob(Hangfire.RecurringJobManager recurringJobManager)
    {
        // Using the same task id again replaces the earlier recurring job instead of adding a
        // second one.
        recurringJobManager.AddOrUpdate<ISchedulerJob<TParams>>(
            taskId,
            job => job.ExecuteAsync(this.parameters, null, System.Threading.CancellationToken.None),
            repeatability.CronExpression,
            new Hangfire.RecurringJobOptions
            {
                TimeZone = repeatability.TimeZoneInfo
            });

        return taskId;
    }

    private string FireAndForget(Hangfire.BackgroundJobClient backgroundJobClient) 
    {
        return backgroundJobClient.Enqueue<ISchedulerJob<TParams>>(
            job => job.ExecuteAsync(this.parameters, null, System.Threading.CancellationToken.None));
    }

    private string FireAndForgetDelayed(Hangfire.BackgroundJobClient backgroundJobClient, TimeSpan delay)
    {
        return backgroundJobClient.Schedule<ISchedulerJob<TParams>>(
            job => job.ExecuteAsync(this.parameters, null, System.Threading.CancellationToken.None), delay);
    }
}
