/*
 * Keyword result for a column: adds the column's id, name, title, type, data type and length text
 * to the tag and glossary fields.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

public class KeywordColumnBase : KeywordBase
{
    public int ColumnId { get; set; }
    public string ColumnName { get; set; }
    public string ColumnTitle { get; set; }
    public string ColumnType { get; set; }
    public string ColumnDataType { get; set; }
    public string ColumnDataLength { get; set; }
}
