/*
 * Flat tree-entry record with ids, names, type and position. ParentId, OrdinalPosition, IconId,
 * HasEditPermission and WorkflowStatusId are all nullable and may be absent.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class EntryTreeQueryModel
{
    public int DatabaseId { get; set; }
    public int Id { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public int? ParentId { get; set; }
    public string ObjectType { get; set; }
    public int? OrdinalPosition { get; set; }
    public int? IconId { get; set; }
    public bool? HasEditPermission { get; set; }
    public int? WorkflowStatusId { get; set; }
}
