/*
 * Collects a job's typed parameters, repeatability and task id through chained With calls, then
 * Build passes them to a JobExecutor. Subclasses set the parameters in WithParameters. A builder
 * without a task id makes a new GUID on every Build call, so two builds yield different ids.
 */
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;
using System;

namespace Brivitro.Scheduler.Jobs;

public abstract class JobExecutorBuilder<TParams> : IJobExecutorBuilder
    where TParams : IParams
{
    internal IRepeatabilityModel repeatability;
    internal TParams parameters;
    private string taskIdGuid;

    public abstract Scheduler.Enums.JobType JobType { get; }

    public abstract IJobExecutorBuilder WithParameters(SchedulerJobParametersRawData parameters);

    public virtual IJobExecutorBuilder WithRepeatability(IRepeatabilityModel repeatability)
    {
        this.repeatability = repeatability;
        return this;
    }

    public virtual IJobExecutorBuilder WithTaskId(string taskId)
    {
        taskIdGuid = taskId;
        return this;
    }

    public IJobExecutor Build()
    {
        return new JobExecutor<TParams>(
            this.parameters,
            this.repeatability,
            taskIdGuid ?? Guid.NewGuid().ToString());

    }
}
