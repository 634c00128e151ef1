/*
 * Inflow, processor and outflow assets of a data flow, each with a display name filter, all
 * init-only; the processor asset and the inflow and processor filters are marked nullable.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;

public class DataFlowAssetsModel
{
    public BaseAssetModel InflowAsset { get; init; }
    public string? InflowDisplayNameFilter { get; init; }
    public BaseAssetModel? ProcessorAsset { get; init; }
    public string? ProcessorDisplayNameFilter { get; init; }
    public BaseAssetModel OutflowAsset { get; init; }
    public string OutflowDisplayNameFilter { get; init; }
}
