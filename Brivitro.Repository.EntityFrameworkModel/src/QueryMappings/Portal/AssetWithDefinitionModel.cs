/*
 * Adds a mutable definition text to BaseAssetModel.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

public class AssetWithDefinitionModel : BaseAssetModel
{
    public string Definition { get; set; }
}
