using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models.JobRepeatability;
using System;
using System.Linq;

namespace Brivitro.App.StewardHub.Services;

/// <summary>
/// Every method returns void, so callers learn nothing about delivery. Durations are passed as
/// TimeSpan and task kinds as JobType, while state and additional info stay free-form strings.
/// </summary>
public interface ISchedulerTrackingService
{
    /// <summary>
    /// Send event when user is about to add new task in scheduler not including adding from command line XML file
    /// </summary>
    /// <param name="taskType">Type of task that is going to be added</param>
    /// <param name="repeatabilityModel">Repeatability options filled by user</param>
    void TrackAddNewTask(JobType taskType, IRepeatabilityModel repeatabilityModel);

    /// <summary>
    /// Send event when schedule dashboard was opened in new session
    /// </summary>
    void TrackSchedulerFirstInSessionDashboardOpen();

    /// <summary>
    /// Send event when task has finished
    /// </summary>
    /// <param name="taskType">Type of task that is finished (example: ttImportDataQuality)</param>
    /// <param name="executionTime">Time taken to execute</param>
    /// <param name="state">State of the finished execution (example: OK)</param>
    /// <param name="additionalInfo">Additional information given by Agent (like error or warning)</param>
    /// <param name="retryCount">Retry count that happened before this task execution</param>
    void TrackSchedulerExecutionFinished(JobType taskType, TimeSpan executionTime, string state, string additionalInfo,
        int retryCount);

    /// <summary>
    /// Send event when task was started in the agent
    /// </summary>
    /// <param name="taskType">Type of task that finished (ie. ttImportDataQuality)</param>
    /// <param name="processingDelay">Time taken from create time of task to start time of execution</param>
    void TrackSchedulerExecutionStarted(JobType taskType, TimeSpan processingDelay);
}
