/*
 * Describes one asset with its identity, naming, status and position fields, and is sortable by
 * object type through IObjectTypeSortable. It can carry its parent as another BaseAssetQueryModel
 * and its container as a BaseAssetContainerQueryModel, so one instance may hold a small chain of
 * related records.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;

public class BaseAssetQueryModel : IObjectTypeSortable
{
    public int ObjectId { get; set; }
    public int? ParentObjectId { get; set; }
    public string Title { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string ObjectType { get; set; }
    public string ObjectSubtype { get; set; }
    public string Source { get; set; }
    public string Status { get; set; }
    public string ListName { get; set; }
    public bool IsReporting { get; set; }
    public int? IconId { get; set; }
    public int? ContainerId { get; set; }
    public int Sort { get; set; }
    public int? OrdinalPosition { get; set; }
    public string Definition { get; set; }
    public int WorkflowStatusId { get; set; }
    /// <summary>
    /// Has the same type as this class, so parents can nest to any depth, and null ends the chain.
    /// </summary>
    public BaseAssetQueryModel Parent { get; set; }
    public BaseAssetContainerQueryModel Container { get; set; }
}
