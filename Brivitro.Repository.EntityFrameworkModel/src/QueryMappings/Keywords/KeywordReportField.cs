/*
 * Keyword hit for a field inside a report: the report and tag fields from the base, the field's
 * column id, name, title, type and data type, and its database's id, name, type and class.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;

public class KeywordReportField : KeywordReportBase
{
    public int ColumnId { get; set; }
    public string ColumnName { get; set; }
    public string ColumnTitle { get; set; }
    public string ColumnType { get; set; }
    public string ColumnDataType { get; set; }

    public int DatabaseId { get; set; }
    public string DatabaseName { get; set; }
    public string DatabaseType { get; set; }
    public string DatabaseClass { get; set; }
}
