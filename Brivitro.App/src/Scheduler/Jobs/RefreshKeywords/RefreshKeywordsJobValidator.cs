/*
 * Accepts every set of keyword-refresh parameters, null included, because Validate returns
 * Result.Success without looking at them.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Jobs.RefreshKeywords
{
    public class RefreshKeywordsJobValidator : IJobParamsValidator
    {

        public JobType JobType => JobType.RefreshKeywords;

        public Result Validate(SchedulerJobParametersRawData jobParams)
        {
            return Result.Success();
        }
    }
}
