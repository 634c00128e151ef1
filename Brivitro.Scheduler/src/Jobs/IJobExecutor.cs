/*
 * A runnable job that executes against the repository provider and reports its task id and job
 * type.
 */
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Jobs
{
    public interface IJobExecutor
    {
        string Execute(ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider);
        string GetTaskId();
        JobType GetTaskType();
    }
}
