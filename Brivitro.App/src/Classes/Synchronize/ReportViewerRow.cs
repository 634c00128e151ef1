/*
 * Records when a user, identified by external id, last viewed a report, and converts it into a
 * ReportViewer keyed by the internal report id resolved through the supplied map.
 */
using System;
using System.Collections.Generic;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.App.Classes.Synchronize;

public class ReportViewerRow : BasicRow
{
    public string ReportExternalId { get; set; }

    public string UserExternalId { get; set; }

    public DateOnly LastReportViewedDate { get; set; }

    public ReportViewer ConvertToReportViewerObject(Dictionary<string, int> reportsExternalIdToIdMap)
    {
        // Reports not found in the map produce null rather than an exception, and callers must
        // skip those rows.
        if (reportsExternalIdToIdMap.TryGetValue(ReportExternalId, out int reportId))
            return new ReportViewer
            {
                ReportId = reportId,
                UserExternalId = UserExternalId,
                LastReportViewedDate = LastReportViewedDate
            };
        else
            return null;
    }
}
