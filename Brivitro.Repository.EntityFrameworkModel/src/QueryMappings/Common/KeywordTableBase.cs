/*
 * Adds a table's id, name, title, type and subtype to the tag and glossary keyword fields.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

public class KeywordTableBase : KeywordBase
{
    public int TableId { get; set; }
    public string TableName { get; set; }
    public string TableTitle { get; set; }
    public string TableType { get; set; }
    public string TableSubtype { get; set; }
}
