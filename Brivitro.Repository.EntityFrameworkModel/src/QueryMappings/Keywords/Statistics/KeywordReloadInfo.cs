/*
 * Optional times of the last incremental and the last full reload, both init-only.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics;

public class KeywordReloadInfo
{
    public DateTime? LastIncrementalReload { get; init; }
    public DateTime? LastFullReload { get; init; }
}
