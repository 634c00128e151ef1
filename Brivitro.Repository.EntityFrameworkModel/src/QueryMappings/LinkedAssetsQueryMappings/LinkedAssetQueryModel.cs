/*
 * Wraps one BaseAssetQueryModel with three-state importance flags for the asset and for its
 * children.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;

public class LinkedAssetQueryModel
{
    public BaseAssetQueryModel Object { get; set; }
    public bool? IsImportant { get; set; }
    public bool? IsChildImportant { get; set; }
}
