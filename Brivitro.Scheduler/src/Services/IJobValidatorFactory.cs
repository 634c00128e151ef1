/*
 * Returns the parameter validator for a job kind, which may be passed as null.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;

namespace Brivitro.Scheduler.Services
{
    public interface IJobValidatorFactory
    {
        IJobParamsValidator GetValidator(JobType? jobType);
    }
}
