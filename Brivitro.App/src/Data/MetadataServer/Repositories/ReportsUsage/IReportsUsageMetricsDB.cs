/*
 * Declares the repository for report usage metrics. A bulk merge takes an array of metrics and
 * returns a bool; a per-database lookup returns the last import date.
 */
using System.Windows.Forms;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Brivitro.App.Tools;
using Microsoft.EntityFrameworkCore.Storage;

namespace Brivitro.App.Data.MetadataServer.Repositories.ReportsUsage
{
    public interface IReportsUsageMetricsDB : IRepository<ReportsUsageMetrics>
    {
        bool BulkMergeReportsUsageMetrics(ReportUsageMetrics[] reportsUsageMetrics, Form owner = null);
        /// <summary>
        /// The DateOnly? result lets the last import date be absent for a database, so callers must
        /// handle null.
        /// </summary>
        System.DateOnly? GetLastReportsUsageImportDate(int databaseId);
    }
}
