/*
 * Checks raw job parameters for the job kind named by JobType and reports the outcome as a Result.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.Scheduler.Jobs
{
    public interface IJobParamsValidator
    {
        JobType JobType { get; }
        Result Validate(SchedulerJobParametersRawData jobParams);
    }
}
