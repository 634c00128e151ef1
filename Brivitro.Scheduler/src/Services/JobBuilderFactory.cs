/*
 * Picks the first registered executor builder whose JobType equals the requested type, so with
 * duplicate registrations the first one wins. A null type matches only a builder that reports a
 * null JobType, and no match throws.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;

namespace Brivitro.Scheduler.Services;

public class JobBuilderFactory : IJobBuilderFactory
{
    private readonly IEnumerable<IJobExecutorBuilder> builders;
    
    public JobBuilderFactory(IEnumerable<IJobExecutorBuilder> builders)
    {
        this.builders = builders;
    }
    
    public IJobExecutorBuilder GetBuilder(JobType? taskType)
    {
        var builder = builders.FirstOrDefault(b => b.JobType == taskType);
        if (builder == null)
        {
            throw new Exception($"No builder found for task type {taskType}");
        }

        return builder;
    }
}
