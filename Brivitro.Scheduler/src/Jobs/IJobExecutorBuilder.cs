/*
 * Fluent builder for job executors: each With call returns a builder, so repeatability, raw
 * parameters and task id can be chained before Build produces the executor, and JobType names the
 * kind served.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;

namespace Brivitro.Scheduler.Jobs
{
    public interface IJobExecutorBuilder
    {
        JobType JobType { get; }
        IJobExecutorBuilder WithRepeatability(IRepeatabilityModel repeatability);
        IJobExecutorBuilder WithParameters(SchedulerJobParametersRawData parameters);
        IJobExecutorBuilder WithTaskId(string taskId);
        IJobExecutor Build();
    }
}
