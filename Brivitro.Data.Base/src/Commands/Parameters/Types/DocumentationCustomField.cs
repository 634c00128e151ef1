/*
 * Ties a custom field to a documentation and, optionally, a database. It carries a selection flag,
 * an optional link id, an ordinal position, the field name, title, extended property and an
 * update-values flag.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class DocumentationCustomField
{
    public bool IsSelected { get; set; }
    public int? DocumentationCustomFieldId { get; set; }
    public int CustomFieldId { get; set; }
    public int? DatabaseId { get; set; }
    public int OrdinalPosition { get; set; }
    public string FieldName { get; set; }
    public string Title { get; set; }
    public string ExtendedProperty { get; set; }
    public bool UpdateValues { get; set; }
}
