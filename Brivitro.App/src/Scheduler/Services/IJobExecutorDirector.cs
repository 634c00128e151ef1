/*
 * Contract combining raw job parameters, a job type and a repeatability model into an
 * IJobExecutor, returned inside Result so a failed build is reported as a value.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Services;

public interface IJobExecutorDirector
{
    Result<IJobExecutor> BuildValidatedExecutor(
        SchedulerJobParametersRawData parameters,
        JobType taskType,
        IRepeatabilityModel repeatability);
}
