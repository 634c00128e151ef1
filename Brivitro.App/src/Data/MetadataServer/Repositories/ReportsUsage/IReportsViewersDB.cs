/*
 * Declares the repository over ReportsViewers, adding one bulk merge that takes an array of
 * ReportViewer items and returns a bool result.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Windows.Forms;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Data.Common;
using Brivitro.App.Tools;

namespace Brivitro.App.Data.MetadataServer.Repositories.ReportsUsage
{
    public interface IReportsViewersDB : IRepository<ReportsViewers>
    {
        bool BulkMergeReportsViewers(ReportViewer[] reportsUsageMetrics, Form owner = null);
    }
}
