/*
 * Linked-asset record implementing IBaseLinkedAsset that adds area and domain details. AreaId is
 * nullable, while DomainId is not.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;

using Interfaces;

public class AreaLinksQueryModel : IBaseLinkedAsset
{
    public int ObjectId { get; set; }
    public string ObjectType { get; set; }
    public bool? IsImportant { get; set; }
    public bool? IsChildImportant { get; set; }

    // this are specialized properties
    public int? AreaId { get; set; }
    public int DomainId { get; set; }
    public string Title { get; set; }
    public string Type { get; set; }
    public bool IsContextContainer { get; set; }
}
