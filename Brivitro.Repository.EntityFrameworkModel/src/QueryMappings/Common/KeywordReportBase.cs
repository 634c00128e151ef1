/*
 * Extends the tag and glossary keyword fields with a report's id, name, title, type and subtype.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

public class KeywordReportBase : KeywordBase
{
    public int ReportId { get; set; }
    public string ReportName { get; set; }
    public string ReportTitle { get; set; }
    public string ReportType { get; set; }
    public string ReportSubtype { get; set; }
}
