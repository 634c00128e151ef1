/*
 * Picks the first registered parameter validator whose JobType equals the requested type, so with
 * duplicates the first one wins. A null type matches only a validator that reports a null JobType,
 * and no match throws a plain Exception.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;

namespace Brivitro.Scheduler.Services;

public class JobValidatorFactory : IJobValidatorFactory
{
    private readonly IEnumerable<IJobParamsValidator> validators;
    
    public JobValidatorFactory(IEnumerable<IJobParamsValidator> validators)
    {
        this.validators = validators;
    }
    
    public IJobParamsValidator GetValidator(JobType? taskType)
    {
        var validator = validators.FirstOrDefault(v => v.JobType == taskType);
        if (validator == null)
        {
            throw new Exception($"No validator found for task type {taskType}");
        }

        return validator;
    }
}
