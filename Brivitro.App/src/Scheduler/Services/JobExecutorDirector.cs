/*
 * Turns raw job parameters into a job executor. Validation runs first through the validator chosen
 * by job type, and only valid parameters reach the matching builder.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;
using Brivitro.Scheduler.Services;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Services;

public class JobExecutorDirector : IJobExecutorDirector
{
    private readonly IJobBuilderFactory jobBuilderFactory;
    private readonly IJobValidatorFactory jobValidatorFactory;

    public JobExecutorDirector(IJobBuilderFactory jobBuilderFactory, IJobValidatorFactory jobValidatorFactory)
    {
        this.jobBuilderFactory = jobBuilderFactory;
        this.jobValidatorFactory = jobValidatorFactory;
    }

    public Result<IJobExecutor> BuildValidatedExecutor(
        SchedulerJobParametersRawData parameters,
        JobType taskType,
        IRepeatabilityModel repeatability)
    {
        // GetValidator and GetBuilder both key on the same taskType, so the validator and the
        // builder always belong to one job type.
        var result = jobValidatorFactory
            .GetValidator(taskType)
            .Validate(parameters);

        // A failed validation is passed on as a failure with a null executor, so the builder is
        // never called with invalid parameters.
        if (result.IsFailure) return Result.From<IJobExecutor>(result, null);

        var executor = jobBuilderFactory
            .GetBuilder(taskType)
            .WithParameters(parameters)
            .WithRepeatability(repeatability)
            .Build();

        return Result.Success(executor);
    }
}
