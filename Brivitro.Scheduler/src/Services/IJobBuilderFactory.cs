/*
 * Returns the executor builder for a job kind, which is passed as nullable.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;

namespace Brivitro.Scheduler.Services
{
    public interface IJobBuilderFactory
    {
        IJobExecutorBuilder GetBuilder(JobType? jobType);
    }
}
