/*
 * Extends BaseAssetModel with one badge link's ids, comment and modification date. All of these
 * are init-only, so they are fixed after object initialization.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

using System;

public class AssetWithBadgeModel : BaseAssetModel
{
    public int BadgeLinkId { get; init; }
    public int BadgeId { get; init; }
    public int BadgeUserId { get; init; }
    public string BadgeComment { get; init; }
    public DateTime BadgeLastModificationDate { get; init; }
}
