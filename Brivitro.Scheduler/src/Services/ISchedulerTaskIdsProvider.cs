/*
 * Derives scheduler task ids from job parameters for one job kind or for several at once. It also
 * lists the task ids linked to a given database id.
 */
using System.Collections.Generic;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models;

namespace Brivitro.Scheduler.Services
{
    public interface ISchedulerTaskIdsProvider
    {
        string GetTaskId(SchedulerJobParametersRawData jobParams, JobType jobType);
        IEnumerable<string> GetTaskIdForJobs(IEnumerable<JobType> jobTypes, SchedulerJobParametersRawData jobParams);
        IEnumerable<string> GetTaskIdsForDatabaseId(int databaseId);
    }
}
