/*
 * One lineage node: an asset, a count, whether it is a processor, optional process and flow ids,
 * and a source string.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;

public class DataLineageNodeQueryModel
{
    public BaseAssetQueryModel Asset { get; set; }
    public int Count { get; set; }
    public bool IsProcessor { get; set; }
    public int? ProcessId { get; set; }
    public int? FlowId { get; set; }
    public string Source { get; set; }
}
