/*
 * Viewer record for a Tableau view that also carries the id of the view's workbook.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.App.Classes.Synchronize;

public class TableauViewReportViewerRow : ReportViewerRow
{
    public string WorkbookId { get; set; }
}
