/*
 * Accepts every set of Steward Hub refresh parameters, null included, because Validate returns
 * Result.Success without inspecting them.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Scheduler.Jobs.ImportConnector;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Jobs.CommandBased.RefreshLookupsByDatabaseId;
using Brivitro.Scheduler.Jobs.RefreshStewardHub;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Jobs.RefreshStewardHub
{
    public class RefreshStewardHubJobValidator : IJobParamsValidator
    {
        public JobType JobType => JobType.RefreshStewardHub;

        public Result Validate(SchedulerJobParametersRawData jobParams)
        {
            return Result.Success();
        }
    }
}
