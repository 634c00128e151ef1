/*
 * Usage metrics for a Tableau view: the base row plus the workbook id and a HashSet of viewer ids,
 * which keeps each id only once.
 */
using System.Collections.Generic;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.App.Classes.Synchronize;

public class TableauViewReportUsageMetricsRow : ReportUsageMetricsRow
{
    public string WorkbookId { get; set; }
    public HashSet<int> ViewersIds { get; set; }
}
