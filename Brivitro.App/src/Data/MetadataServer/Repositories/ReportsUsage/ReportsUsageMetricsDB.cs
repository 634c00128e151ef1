/*
 * Repository for ReportsUsageMetrics that, besides the generic base operations, hands bulk merges
 * and last-import-date lookups to static ReportsUsage commands rather than to the injected
 * context.
 */
using System;
using System.Windows.Forms;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.ReportsUsage;
public sealed class ReportsUsageMetricsDB : Repository<ReportsUsageMetrics>, IReportsUsageMetricsDB
{
    public ReportsUsageMetricsDB(RepositoryDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Returns true when the command completes; any exception goes to the general handler, shown
    /// against owner (which may be null), and false is returned instead.
    /// </summary>
    public bool BulkMergeReportsUsageMetrics(Brivitro.Data.Base.Commands.Parameters.Types.ReportUsageMetrics[] reportsUsageMetrics, Form owner = null)
    {
        try
        {
            Commands.Manipulation.ReportsUsage.BulkMergeReportsUsageMetrics(reportsUsageMetrics);
            return true;
        }
        catch (Exception ex)
        {
            Tools.Exceptions.GeneralExceptionHandling.Handle(ex, $"Error while merging reports usage:", owner);
            return false;
        }
    }

    /// <summary>
    /// Passes databaseId straight to the command; exceptions are not caught here, unlike in the
    /// merge.
    /// </summary>
    public DateOnly? GetLastReportsUsageImportDate(int databaseId)
    {
        return Commands.Select.ReportsUsage.GetLastReportsUsageImportDate(databaseId);
    }
}
