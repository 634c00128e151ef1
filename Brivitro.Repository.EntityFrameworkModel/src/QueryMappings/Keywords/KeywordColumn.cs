/*
 * Column keyword hit widened with its owning table's id, name, title, type and subtype, its
 * database's id, name, type and class, and an integer Length alongside the inherited
 * ColumnDataLength text.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;

public class KeywordColumn : KeywordColumnBase
{
    public int TableId { get; set; }
    public string TableName { get; set; }
    public string TableTitle { get; set; }
    public string TableType { get; set; }
    public string TableSubtype { get; set; }

    public int DatabaseId { get; set; }
    public string DatabaseName { get; set; }
    public string DatabaseType { get; set; }
    public string DatabaseClass { get; set; }

    public int Length { get; set; }
}
