/*
 * Flat search-result record for one object. It holds the object's type, naming and path, its
 * parent's naming fields, its database's fields, and display, description and workflow fields.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class SearchModel
{
    public int Id { get; set; }
    public string ObjectType { get; set; }
    public string Subtype { get; set; }
    public string SubtypeName { get; set; }
    public string Schema { get; set; }
    public string Path { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public int? ParentId { get; set; }
    public string ParentType { get; set; }
    public string ParentSchema { get; set; }
    public string ParentName { get; set; }
    public string ParentTitle { get; set; }
    public string ParentSource { get; set; }
    public string ParentStatus { get; set; }

    /// <summary>
    /// The database fields are all optional, and DatabaseId is nullable, so a result need not
    /// belong to a database.
    /// </summary>
    public int? DatabaseId { get; set; }
    public string DatabaseClass { get; set; }
    public string DatabaseType { get; set; }
    public string DatabaseName { get; set; }
    public string Source { get; set; }
    public string Status { get; set; }
    public string Group { get; set; }
    /// <summary>
    /// ShowSchema and ShowSchemaOverride are both three-state, and null is distinct from false.
    /// </summary>
    public bool? ShowSchema { get; set; }
    public bool? ShowSchemaOverride { get; set; }
    public int? IconId { get; set; }

    public string Description { get; set; }
    public int? WorkflowStatusId { get; set; }
}
