/*
 * Repository for ReportsViewers that adds a single bulk merge of viewer records, handed to a
 * static ReportsUsage command instead of the injected context.
 */
using System;
using System.Windows.Forms;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.ReportsUsage;
internal class ReportsViewersDB : Repository<ReportsViewers>, IReportsViewersDB
{
    public ReportsViewersDB(RepositoryDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Success yields true; on any exception the general handler reports it against the optional
    /// owner form and false is returned.
    /// </summary>
    public bool BulkMergeReportsViewers(Brivitro.Data.Base.Commands.Parameters.Types.ReportViewer[] reportViewers, Form owner = null)
    {
        try
        {
            Commands.Manipulation.ReportsUsage.BulkMergeReportsViewers(reportViewers);
            return true;
        }
        catch (Exception ex)
        {
            Tools.Exceptions.GeneralExceptionHandling.Handle(ex, $"Error while merging reports viewers:", owner);
            return false;
        }
    }
}
