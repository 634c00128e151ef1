/*
 * Derives scheduler task ids by building the executor for a job type with the given parameters and
 * asking it for its id. Failures from the lookup, the build or the id call are swallowed.
 * GetTaskId then returns an empty string, and GetTaskIdForJobs leaves that type out, so its result
 * can be shorter than the list of types given.
 */
using Brivitro.Scheduler;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models;

namespace Brivitro.Scheduler.Services;

public class SchedulerTaskIdsProvider : ISchedulerTaskIdsProvider
{
    private readonly IJobBuilderFactory jobBuilderFactory;
    
    public SchedulerTaskIdsProvider(IJobBuilderFactory jobBuilderFactory)
    {
        this.jobBuilderFactory = jobBuilderFactory;
    }

    public string GetTaskId(SchedulerJobParametersRawData jobParams, JobType jobType)
    {
        try
        {
            return jobBuilderFactory.GetBuilder(jobType).WithParameters(jobParams).Build().GetTaskId();
        }
        catch
        {
            return string.Empty;
        }
    }

    public IEnumerable<string> GetTaskIdForJobs(IEnumerable<JobType> jobTypes, SchedulerJobParametersRawData jobParams)
    {
        var taskIds = new List<string>();
        foreach (var jobType in jobTypes)
        {
            try
            {
                var builder = jobBuilderFactory.GetBuilder(jobType);
                taskIds.Add(builder.WithParameters(jobParams).Build().GetTaskId());
            }
            catch
            {
                // ignored
            }
        }
        return taskIds;
    }

    public IEnumerable<string> GetTaskIdsForDatabaseId(int databaseId)
    {
        // Only the database id is set; the null second argument is passed unchanged to every
        // builder of the allowed database job types.
        var jobParams = new SchedulerJobParametersRawData(databaseId, null);
        return GetTaskIdForJobs(TaskTypes.AllowedDatabaseTypes, jobParams);
    }
}
