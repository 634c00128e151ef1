using System.Collections.Generic;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// Holds the report usage metrics and viewer rows imported together; the lists are stored as
    /// passed, without copying.
    /// </summary>
    public class ReportsUsageContainer
    {
        public List<ReportUsageMetricsRow> Metrics { get; set; }
        public List<ReportViewerRow> Viewers { get; set; }

        public ReportsUsageContainer(List<ReportUsageMetricsRow> metricsRows, List<ReportViewerRow> viewersRows)
        {
            Metrics = metricsRows;
            Viewers = viewersRows;
        }
    }
}
