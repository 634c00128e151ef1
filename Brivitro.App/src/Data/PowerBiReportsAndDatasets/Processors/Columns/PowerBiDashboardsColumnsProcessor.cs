/*
 * Collects the tiles of every dashboard in one Power BI workspace as PowerBiDatasetColumn rows.
 * GetDashboardsColumns builds a client from the import connection, lists the group's dashboards,
 * then requests each dashboard's tiles and turns each tile into a column numbered within its
 * dashboard. A missing client, a 404 on the dashboard list or an empty answer yields an empty
 * list. A timeout on one dashboard is logged, its id is stored in dashboardsWithTimeouts, and the
 * loop moves on to the next dashboard.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.PowerBiReportsAndDatasets.Processors;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Log.Error;
using System.Net.Http;
using Brivitro.MicrosoftModel.PowerBiModel.Models;
using Microsoft.PowerBI.Api;
using System.Net;
using Microsoft.Rest;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Columns
{
    public class PowerBiDashboardsColumnsProcessor
    {
        ISynchronizeParameters synchronizeParameters;
        Guid workspaceId;
        /// <summary>
        /// Ids of dashboards whose tile request timed out. It is public so the caller can read it
        /// after GetDashboardsColumns, and it keeps growing if that method runs again on the same
        /// instance.
        /// </summary>
        public readonly List<string> dashboardsWithTimeouts = new List<string>();

        public PowerBiDashboardsColumnsProcessor(ISynchronizeParameters synchronizeParameters, Guid workspaceId)
        {
            this.synchronizeParameters = synchronizeParameters;
            this.workspaceId = workspaceId;
        }

        public List<PowerBiDatasetColumn> GetDashboardsColumns()
        {
            var powerBiDatasetColumns = new List<PowerBiDatasetColumn>();
            var powerBiService = CommandsWithTimeout.PowerBiService(synchronizeParameters.ImportDatabaseRow.Connection);
            if (powerBiService == null)
            {
                return powerBiDatasetColumns;
            }
            Microsoft.PowerBI.Api.Models.Dashboards dashboards;
            try
            {
                dashboards = powerBiService.Dashboards.GetDashboardsInGroup(this.workspaceId);
            }
            catch (HttpOperationException ex) when (ex.Response.StatusCode == HttpStatusCode.NotFound)
            {
                // Only a 404 for the dashboard list is caught here. It is logged as a warning with
                // an OK execution status and the method returns an empty list; other HTTP errors
                // leave the method.
                ErrorLog.WriteExecutionLog($"{Environment.NewLine}Error when requesting api for dashboards in group: {this.workspaceId}{Environment.NewLine}Exception message: {ex}", null, null, StatusEnum.ImportedStatus.Warning, StatusEnum.ExecutionStatus.OK);
                return powerBiDatasetColumns;
            }
            if (dashboards?.Value == null)
                return powerBiDatasetColumns;

            foreach (var dashboard in dashboards.Value)
            {
                try
                {
                    // Positions restart at 1 for each dashboard and advance only when a tile gives
                    // a named column. Tiles A, unnamed, B therefore get positions 1 and 2 with no
                    // gap.
                    var counter = 1;
                    var dashboardTile = powerBiService.Dashboards.GetTiles(this.workspaceId, dashboard.Id);
                    if (dashboardTile?.Value == null)
                        continue;

                    foreach (var columnAndDashboard in dashboardTile.Value)
                    {
                        var powerBiDashboardColumn = new PowerBiDatasetColumn(columnAndDashboard, dashboard?.Id.ToString(), counter);
                        if (!string.IsNullOrEmpty(powerBiDashboardColumn.Name))
                        {
                            powerBiDatasetColumns.Add(powerBiDashboardColumn);
                            counter++;
                        }
                    }
                }
                catch (TaskCanceledException timeoutEx)
                {
                    // Only cancellations caused by a TimeoutException are recorded. Any other
                    // TaskCanceledException is caught without a log, and tiles already added for
                    // this dashboard stay in the result.
                    if (timeoutEx.InnerException is TimeoutException)
                    {
                        dashboardsWithTimeouts.Add(dashboard.Id.ToString());
                        ErrorLog.WriteExecutionLog($"{Environment.NewLine}Timeout for dashboard: {dashboard.Id}", null, null, StatusEnum.ImportedStatus.Warning, StatusEnum.ExecutionStatus.OK);
                    }
                }
            }
            return powerBiDatasetColumns;
        }
    }
}
