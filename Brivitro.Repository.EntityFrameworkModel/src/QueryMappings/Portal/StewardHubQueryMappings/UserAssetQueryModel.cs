/*
 * Pairs an asset id with an optional user id.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

public class UserAssetQueryModel
{
    public int AssetId { get; set; }
    public int? UserId { get; set; }
}
