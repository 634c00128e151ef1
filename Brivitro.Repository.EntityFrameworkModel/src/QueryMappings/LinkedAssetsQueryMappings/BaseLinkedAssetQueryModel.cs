/*
 * Minimal linked-asset record implementing IBaseLinkedAsset, with importance flags and optional
 * area and domain link ids.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;

using Interfaces;

public class BaseLinkedAssetQueryModel : IBaseLinkedAsset
{
    public int ObjectId { get; set; }
    public string ObjectType { get; set; }
    public string TermSubtype { get; set; }
    public bool? IsImportant { get; set; }
    public bool? IsChildImportant { get; set; }

    /// <summary>
    /// The area and domain link ids are nullable, so either may be absent.
    /// </summary>
    public bool IsContextContainer { get; set; }
    public int? AreaLinkId { get; set; }
    public int? DomainLinkId { get; set; }
}
