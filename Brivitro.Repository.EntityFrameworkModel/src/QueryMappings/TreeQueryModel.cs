/*
 * Tree node with database, identity, naming, schema display, position, parent and permission
 * fields. It is exposed through IBaseDatabaseObjectTreeNode and extended by
 * ContainerTreeQueryModel.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class TreeQueryModel : IBaseDatabaseObjectTreeNode
{
    public int DatabaseId { get; set; }
    public string ObjectType { get; set; }
    public string Status { get; set; }
    public string Source { get; set; }
    public string Subtype { get; set; }
    public int Id { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public string Schema { get; set; }
    public bool? ShowSchema { get; set; }
    public bool? ShowSchemaOverride { get; set; }
    /// <summary>
    /// Non-nullable here, unlike the field in EntryTreeQueryModel, so a node without a position
    /// reads as 0.
    /// </summary>
    public int OrdinalPosition { get; set; }
    public int? ParentId { get; set; }
    public string DatabaseTitle { get; set; }
    public bool? HasEditPermission { get; set; }
    public int? WorkflowStatusId { get; set; }
    public string DatabaseType { get; set; }
    /// <summary>
    /// Three-state flag in which null is distinct from false.
    /// </summary>
    public bool? HasChildren { get; set; }
}
