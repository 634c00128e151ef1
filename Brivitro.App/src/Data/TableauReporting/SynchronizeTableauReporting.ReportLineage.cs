/*
 * Builds Tableau lineage as data-process rows, each carrying inflow and outflow rows plus
 * column-level flow rows. One path links each report to itself through dashboard sheets, matching
 * report columns by a token taken from the sheet id. The other links datasets to reports through
 * the datasource ids on each sheet's field instances, and falls back to system datasources when a
 * datasource id is not in the dataset dictionary. Both paths read the shared WorkbooksWithColumns
 * nodes and the per-object column caches. Each report is handled inside its own try block, so an
 * exception for one report goes to HandleException and the loop moves on to the next report.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using static Brivitro.App.StaticData;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Log.Error;
using Brivitro.Model.Data;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Enums;
using Brivitro.TableauConnector;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brivitro.App.Tools;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using Brivitro.TableauConnector.Models;
using Column = Brivitro.Model.Data.Tables.Columns.ColumnObject;
using LineageSource = Brivitro.Shared.Enums.LineageSourceEnum.LineageSource;

namespace Brivitro.App.Data.TableauReporting
{
    internal partial class SynchronizeTableauReporting : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Groups a field under the dataset found for the id in the lookup; an id with no dataset
        /// is dropped without notice. The set for a dataset is created on first use, and a field
        /// equal to one already in the set is not added again.
        /// </summary>
        private void AddToSourceObjectGroups(Dictionary<string, ObjectRow> datasetLookup,
          Dictionary<ObjectRow, HashSet<LineageField>> sourceObjectGroups,
          string id,
          LineageField field)
        {
            if (datasetLookup.TryGetValue(id, out var dataset))
            {
                if (!sourceObjectGroups.TryGetValue(dataset, out var fields))
                {
                    fields = new HashSet<LineageField>();
                    sourceObjectGroups[dataset] = fields;
                }

                fields.Add(field);
            }
        }
        /// <summary>
        /// The process is owned by the dataset, with one inflow row from sourceObject and one
        /// outflow row to the dataset, so First() on either list in CreateDataLineageColumnsFlowRow
        /// always finds a row; when both arguments are the same report, the process loops back to
        /// itself.
        /// </summary>
        private DataProcessRow CreateDataProcess(ObjectRow dataset, ObjectRow sourceObject)
        {
            var dataProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(dataset, "Default process"))
            {
                LineageSource = LineageSource.TableauReporting
            };

            var inDataFlow = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(sourceObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.Add)
            {
                LineageSource = dataProcessRow.LineageSource
            };

            var outDataFlow = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(dataset, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.Add)
            {
                LineageSource = dataProcessRow.LineageSource
            };

            dataProcessRow.InflowRows.Add(inDataFlow);
            dataProcessRow.OutflowRows.Add(outDataFlow);
            return dataProcessRow;
        }

        /// <summary>
        /// Ties the column pair to the process's first inflow and first outflow rows, so the
        /// process must already hold one of each, or First() throws; both column types are recorded
        /// as Table and the source as Manual.
        /// </summary>
        private DataLineageColumnsFlowRow CreateDataLineageColumnsFlowRow(Brivitro.Model.Data.Tables.Columns.ColumnObject columnIn, Brivitro.Model.Data.Tables.Columns.ColumnObject columnOut, DataProcessRow dataProcess)
        {
            return new DataLineageColumnsFlowRow(null)
            {
                RowState = ManagingRowsEnum.ManagingRows.Add,
                InflowColumnName = columnIn.Name,
                OutflowColumnName = columnOut.Name,
                InflowRow = dataProcess.InflowRows.First(),
                OutflowRow = dataProcess.OutflowRows.First(),
                InflowColumnId = columnIn.ColumnId,
                OutflowColumnId = columnOut.ColumnId,
                ProcessRow = dataProcess,
                Source = UserTypeEnum.UserType.Manual,
                LineageSource = dataProcess.LineageSource,
                InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table),
                OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table)
            };
        }
        /// <summary>
        /// Reports are handled one at a time even though the results go into a ConcurrentBag, and
        /// enumerating the bag does not keep insertion order.
        /// </summary>
        private IEnumerable<DataProcessRow> GetDashboardsLineages(IEnumerable<ObjectRow> reports)
        {
            var dataProcesses = new ConcurrentBag<DataProcessRow>();
            foreach (var report in reports)
            {
                AddDashboardsProcess(report, dataProcesses);
            }

            return dataProcesses;
        }
        private void AddDashboardsProcess(ObjectRow report, ConcurrentBag<DataProcessRow> dataProcesses)
        {
            try
            {
                // This is a linear search over all workbook nodes for each report; a null
                // WorkbooksWithColumns gives a null node, and the check below then skips the
                // report.
                var reportLineageNode = WorkbooksWithColumns?.FirstOrDefault(r => r.Id == report.ExternalId);

                if (reportLineageNode?.DashboardsConnection?.Nodes == null)
                {
                    return;
                }
                // A workbook marked as filtered out produces no process, even though it has
                // dashboards.
                if (reportLineageNode.IsFilteredOut)
                {
                    return;
                }

                var cachedReportColumns = GetReportColumnsFromCache(report.ObjectId);
                // The report is both source and target, so each column flow here maps one report
                // column to another column of the same report.
                var dataProcessRow = CreateDataProcess(report, report);
                var dataLineageRows = new List<DataLineageColumnsFlowRow>();

                foreach (var dashboard in reportLineageNode.DashboardsConnection?.Nodes)
                {
                    if (dashboard.SheetsConnection?.Nodes != null)
                    {
                        foreach (var sheet in dashboard.SheetsConnection?.Nodes)
                        {
                            // The sheet id is split on '_' and the second segment, plus '_',
                            // becomes the token: for "a_b_c" the parts are ["a","b","c"] and the
                            // token is "b_".
                            if (!String.IsNullOrEmpty(sheet.Id) && sheet.Id.Contains('_'))
                            {
                                var idParts = sheet.Id.Split('_');
                                if (idParts.Length >= 2)
                                {
                                    var reportId = idParts[1] + "_";

                                    // Picks report columns whose ExternalId contains the token,
                                    // ignoring case; with the token "b_", a column "B_x"
                                    // qualifies.
                                    foreach (var column in cachedReportColumns.Where(c => c.ExternalId.Contains(reportId, StringComparison.OrdinalIgnoreCase)).ToList())
                                    {

                                        // Replace removes every occurrence of the token, ignoring
                                        // case, so "B_x" becomes "x", the ExternalId of the input
                                        // column.
                                        var columnInExternalId = column.ExternalId.Replace(reportId,
                                            string.Empty, StringComparison.OrdinalIgnoreCase);

                                        // This lookup compares exact and case-sensitive, unlike
                                        // the token match above; if no column has the stripped id,
                                        // that column gets no flow row.
                                        var columnIn = cachedReportColumns.FirstOrDefault(c => c.ExternalId == columnInExternalId);
                                        if(columnIn != null)
                                            dataLineageRows.Add(CreateDataLineageColumnsFlowRow(columnIn, column, dataProcessRow));
                                    }
                                }
                            }
                        }
                    }
                }

                // The process is added below even when no column flows were found, which differs
                // from AddReportProcess, where such a process is dropped.
                if (dataLineageRows.Any())
                {
                    dataProcessRow.Columns.AddRange(dataLineageRows);
                }

                dataProcesses.Add(dataProcessRow);
            }
            catch (Exception ex)
            {
                // An exception here drops only this report's process; reports already added to the
                // bag stay in it.
                HandleException(ex);
            }
        }
        private IEnumerable<DataProcessRow> GetDatasetToReportLineages(IEnumerable<ObjectRow> reports,
            IEnumerable<ObjectRow> datasets)
        {
            var dataProcesses = new ConcurrentBag<DataProcessRow>();
            // ToDictionary runs outside any try block, so a duplicate or null ExternalId among the
            // datasets throws to the caller before any report is processed.
            var datasetDict = datasets.ToDictionary(ds => ds.ExternalId);

            foreach (var report in reports)
            {
                AddReportProcess(report, dataProcesses, datasetDict);
            }

            return dataProcesses;
        }
        private void AddReportProcess(ObjectRow report, ConcurrentBag<DataProcessRow> dataProcesses,
            Dictionary<string, ObjectRow> datasetDict)
        {
            try
            {
                // The same lookup and skip rules as the dashboard path, except that this path
                // requires sheet nodes rather than dashboard nodes.
                var reportLineageNode = WorkbooksWithColumns?.FirstOrDefault(r => r.Id == report.ExternalId);

                if (reportLineageNode?.SheetsConnection?.Nodes == null)
                {
                    return;
                }
                if (reportLineageNode.IsFilteredOut)
                {
                    return;
                }

                // Begins as a bare process owned by the report; each datasource resolved below
                // adds its own inflow and outflow rows to it.
                var dataProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(report, "Default process"))
                {
                    LineageSource = LineageSource.TableauReporting
                };

                foreach (var sheet in reportLineageNode.SheetsConnection.Nodes)
                {
                    // Each distinct non-null datasource id used by this sheet's field instances is
                    // handled once per sheet; the same id can come up again for another sheet.
                    foreach (var datasourceExternalId in sheet.SheetFieldInstancesConnection.Nodes
                            .Select(x => x.Datasource?.Id).Where(id => id != null).Distinct().ToList())
                    {
                        // A datasource id not in the dictionary goes to the system-datasource
                        // fallback, which yields a separate process, and progress is counted for
                        // each such process.
                        if (!datasetDict.TryGetValue(datasourceExternalId, out var dataset))
                        {
                            var processFromSystemDatasource = GetDatasourceToReportLineageFromSystemDatasources(report, sheet, dataProcessRow, datasourceExternalId, datasetDict);

                            if (processFromSystemDatasource != null)
                            {
                                dataProcesses.Add(processFromSystemDatasource);
                                ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.LineageObjects);
                            }

                            continue;
                        }

                        // An inflow from the dataset and an outflow to the report are added for
                        // each resolved datasource, so a report fed by two datasets ends up with
                        // two outflow rows, both pointing at the report.
                        var inDataFlow = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(dataset, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow))
                        , ManagingRowsEnum.ManagingRows.Add)
                        {
                            LineageSource = dataProcessRow.LineageSource
                        };
                        dataProcessRow.InflowRows.Add(inDataFlow);

                        var outDataFlow = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(report, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow))
                        , ManagingRowsEnum.ManagingRows.Add)
                        {
                            LineageSource = dataProcessRow.LineageSource
                        };
                        dataProcessRow.OutflowRows.Add(outDataFlow);

                        // Dataset columns and report columns come from separate caches, keyed by
                        // the dataset's and the report's object ids.
                        var columnsIn = GetColumnsFromCache(dataset.ObjectId);
                        var columnsOut = GetReportColumnsFromCache(report.ObjectId);

                        // Only field instances of the current datasource are mapped. A field
                        // becomes a flow only when its id is the ExternalId of both a dataset
                        // column and a report column; for example, a field "f1" found in the
                        // dataset columns but not in the report columns is skipped.
                        var dataLineageRows = sheet.SheetFieldInstancesConnection.Nodes
                             .Where(x => x.Datasource?.Id == datasourceExternalId)
                             .ToList()
                             .Select(column =>
                             {
                                 var columnIn = columnsIn.FirstOrDefault(x => x.ExternalId == column.Id);
                                 var columnOut = columnsOut.FirstOrDefault(x => x.ExternalId == column.Id);
                                 if (columnIn != null && columnOut != null)
                                 {
                                     return new DataLineageColumnsFlowRow(null)
                                     {
                                         RowState = ManagingRowsEnum.ManagingRows.Add,
                                         InflowColumnName = columnIn.Name,
                                         OutflowColumnName = columnOut.Name,
                                         InflowRow = inDataFlow,
                                         OutflowRow = outDataFlow,
                                         InflowColumnId = columnIn.ColumnId,
                                         OutflowColumnId = columnOut.ColumnId,
                                         ProcessRow = dataProcessRow,
                                         Source = UserTypeEnum.UserType.Manual,
                                         LineageSource = dataProcessRow.LineageSource,
                                         InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table),
                                         OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table)
                                     };
                                 }
                                 return null;
                             }).Where(flow => flow != null).ToList();

                        dataProcessRow.Columns.AddRange(dataLineageRows);
                    }
                }

                // With no column flows, the process is not added, and any inflow and outflow rows
                // built for it are dropped with it.
                if (dataProcessRow.Columns.Count == 0) return;
                dataProcesses.Add(dataProcessRow);
                ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.LineageObjects);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        /// <summary>
        /// Loads a table's columns once per object id and keeps them for later calls; each later
        /// call returns the same cached list instance, so changes to that list are seen by every
        /// caller.
        /// </summary>
        private List<Column> GetColumnsFromCache(int objectId)
        {
            if (!columnCache.TryGetValue(objectId, out var columns))
            {
                columns = UnitOfWork.Column.GetDataByTable(objectId);
                columnCache[objectId] = columns;
            }

            return columns;
        }
        /// <summary>
        /// Same caching pattern as GetColumnsFromCache, but for report columns, kept in a separate
        /// dictionary.
        /// </summary>
        private List<Brivitro.Model.Data.Tables.Columns.ColumnObject> GetReportColumnsFromCache(int objectId)
        {
            if (!reportColumnCache.TryGetValue(objectId, out var columns))
            {
                columns = UnitOfWork.Report.GetColumns(objectId);
                reportColumnCache[objectId] = columns;
            }

            return columns;
        }
        /// <summary>
        /// For Tableau errors, a message containing FILTER_REQUIRED is only written to the
        /// execution log, and any other message is shown in a dialog together with the failing
        /// query. Every other exception goes to the general handler. When ExceptionHandler is null,
        /// nothing is shown for either the dialog case or the general case.
        /// </summary>
        private void HandleException(Exception ex)
        {
            if (ex is TableauException tableauException)
            {
                if (tableauException.Message.Contains("FILTER_REQUIRED"))
                {
                    ErrorLog.WriteExecutionLog(
                            Environment.NewLine + "Error in Tableau Metadata API - user must be admin to import lineage" +
                            Environment.NewLine + "Exception message: " + tableauException.Message +
                            Environment.NewLine + "Query: " + tableauException.Query);
                }
                else
                {
                    ExceptionHandler?.ShowMessageBox(
                        ProgressManager,
                        tableauException.Message,
                        "Error",
                        MessageBoxButtonsEnum.MessageBoxButtons.Ok,
                        MessageBoxIconEnum.MessageBoxIcon.Error,
                        tableauException.Query);
                }
                return;
            }
            ExceptionHandler?.Handle(
                ex,
                prefixMessage: null, caption: errorMessageCaption,
                progressManager: ProgressManager);
        }
    }
}
