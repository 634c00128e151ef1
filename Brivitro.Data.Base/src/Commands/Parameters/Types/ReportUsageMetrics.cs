using System;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    /// <summary>
    /// Holds nullable view and viewer counts for one report over the range from StartDate to
    /// EndDate.
    /// </summary>
    public class ReportUsageMetrics
    {
        public int ReportId { get; set; }
        public DateOnly StartDate { get; set; }
        public DateOnly EndDate { get; set; }
        public int? NumViews { get; set; }
        public int? NumViewers { get; set; }
    }
}
