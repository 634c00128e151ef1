/*
 * Carries one period of usage counts for a report identified by its external id. It becomes a
 * ReportUsageMetrics object once the caller supplies a map from external ids to internal report
 * ids.
 */
using System;
using System.Collections.Generic;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.App.Classes.Synchronize;

public class ReportUsageMetricsRow : BasicRow
{
    public string ReportExternalId { get; set; }
    public DateOnly StartDate { get; set; }
    public DateOnly EndDate { get; set; }
    /// <summary>
    /// Nullable, so a period whose counts are unknown stays distinct from a count of zero.
    /// </summary>
    public int? NumViews { get; set; }
    public int? NumViewers { get; set; }

    public ReportUsageMetrics ConvertToReportUsageMetricsObject(Dictionary<string, int> reportsExternalIdToIdMap)
    {
        // An external id missing from the map yields null instead of an object, so callers must
        // filter out null results.
        if(reportsExternalIdToIdMap.TryGetValue(ReportExternalId, out int reportId)) 
            return new ReportUsageMetrics
            {
                ReportId = reportId,
                StartDate = StartDate,
                EndDate = EndDate,
                NumViews = NumViews,
                NumViewers = NumViewers
            };
        else
            return null;
    }
}
