/*
 * Steward hub refresh job parameters: no data, just the fixed RefreshStewardHub job type.
 */
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Jobs.RefreshStewardHub;

public record RefreshStewardHubJobParams : IParams
{
    public JobType JobType => JobType.RefreshStewardHub;
}
