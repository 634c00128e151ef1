/*
 * Gives access to Hangfire recurring jobs, executions and servers. The constructor first sets the
 * global Hangfire storage from the connection string, and the job manager and client are then
 * bound to JobStorage.Current. Building an instance therefore reconfigures storage for the whole
 * process. Tasks are recurring job ids, and executions are background job ids passed as
 * invariant-culture strings.
 */
using Brivitro.Scheduler.Models;
using Hangfire;
using Hangfire.Storage;
using Hangfire.Storage.Monitoring;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Brivitro.Scheduler;

public sealed class SchedulerHangfireRepository : ISchedulerHangfireRepository
{
    public const string SCHEMA_NAME = "Scheduler";
    public const string PRIORITY_QUEUE = "priority";
    public const string PRIORITY_SUFFIX = "-priority";
    
    private readonly RecurringJobManager recurringJobManager;
    private readonly BackgroundJobClient backgroundJobClient;

    public BackgroundJobClient BackgroundJobClient => backgroundJobClient;
    public RecurringJobManager RecurringJobManager => recurringJobManager;
    public JobStorage JobStorage => JobStorage.Current;

    public IMonitoringApi MonitoringApi => JobStorage.GetMonitoringApi();
    /// <summary>
    /// Each access to this property asks the storage for a new connection.
    /// </summary>
    public IStorageConnection StorageConnection => JobStorage.GetConnection();

    public SchedulerHangfireRepository(string connectionString)
    {
        SchedulerConfigurator.SetConfiguration(connectionString);
        this.recurringJobManager = new RecurringJobManager(this.JobStorage);
        this.backgroundJobClient = new BackgroundJobClient(this.JobStorage);
    }

    public void DeleteTask(string taskId)
    {
        // Ids with no recurring job are ignored.
        RecurringJobManager.RemoveIfExists(taskId);
    }

    public void TriggerTask(string taskId)
    {
        RecurringJobManager.Trigger(taskId);
    }

    public HashSet<string> GetAllTasksIds()
    {
        // Reads Hangfire's "recurring-jobs" set, which holds the id of each recurring job.
        return StorageConnection.GetAllItemsFromSet("recurring-jobs");
    }

    public bool AnyTaskScheduled()
    {
        return GetAllTasksIds().Any();
    }

    public IEnumerable<SchedulerTask> GetTasks()
    {
        return StorageConnection
            .GetRecurringJobs()
            .Where(x => x.Job != null)
            .Select(x => new SchedulerTask(x));
    }

    public RecurringJobDto GetRecurringJob(string taskId)
    {
        // Returns null when the id is unknown or its job is null.
        return StorageConnection
            .GetRecurringJobs(new[] {taskId})
            .FirstOrDefault(x => x.Job != null);
    }

    public IEnumerable<SchedulerAgent> GetAgents()
    {
        return MonitoringApi.Servers()
            .Select(x => new SchedulerAgent(x))
            .Where(agent => !IsPriorityAgent(agent));
    }
    
    public JobDetailsDto ExecutionDetails(long executionId)
    {
        return MonitoringApi.JobDetails(executionId.ToString(CultureInfo.InvariantCulture));
    }
    
    public void DeleteExecution(long executionId)
    {
        backgroundJobClient.Delete(executionId.ToString(CultureInfo.InvariantCulture));
    }

    private static bool IsPriorityAgent(SchedulerAgent agent)
    {
        return agent.MachineName.EndsWith(PRIORITY_SUFFIX);
    }
}
