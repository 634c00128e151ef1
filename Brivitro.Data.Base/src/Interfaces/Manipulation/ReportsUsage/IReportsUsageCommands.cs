/*
 * Declares bulk merge commands for report usage metrics and report viewers, each taking an array
 * and an optional transaction. The viewers parameter is also named reportsUsageMetrics, which
 * named-argument calls must match.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.ReportsUsage
{
    public interface IReportsUsageCommands
    {
        void BulkMergeReportsUsageMetrics(ReportUsageMetrics[] reportsUsageMetrics, DbTransaction transaction = null);
        void BulkMergeReportsViewers(ReportViewer[] reportsUsageMetrics, DbTransaction transaction = null);
    }
}
