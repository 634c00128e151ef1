/*
 * Adds a mutable description to BaseAssetModel.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

public class BaseAssetModelWithDescription : BaseAssetModel
{
    public string Description { get; set; }
}
