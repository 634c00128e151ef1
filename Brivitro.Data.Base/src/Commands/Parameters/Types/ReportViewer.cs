using System;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    /// <summary>
    /// Records the last date a user, given by external id, viewed a report.
    /// </summary>
    public class ReportViewer
    {
        public int ReportId { get; set; }
        public string UserExternalId { get; set; }
        public DateOnly LastReportViewedDate { get; set; }
    }
}
