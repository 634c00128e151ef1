/*
 * Keyword refresh job parameters: no data, just the fixed RefreshKeywords job type.
 */
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Jobs.RefreshKeywords;

public record RefreshKeywordsJobParams : IParams
{
    public JobType JobType => JobType.RefreshKeywords;
}
