/*
 * Builds Tableau-reporting lineage for an imported dataset that stands for a Tableau flow.
 * AddDatasetFlowsProcess takes the flow's upstream tables and published datasources as inputs and
 * its downstream ones as outputs, then creates one "Default process" row. That row either records
 * only inflows, when there are no outputs, or is passed to per-pair column-flow builders.
 * GetColumnFlowDatasourceToTable links a datasource field to a target table column through an
 * intermediate "Extract" schema table, adding flow rows and column rows to that shared process.
 * Tableau ids are matched to imported rows through ExternalId, and exceptions are caught and
 * handed to ExceptionHandler when it is set.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.Import.Enums;
using Brivitro.Import.Helpers;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Shared.Enums;
using Brivitro.TableauConnector;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using FlowDirection = Brivitro.Shared.Enums.FlowDirectionEnum.Direction;
using Brivitro.TableauConnector.Models;
using Brivitro.Shared.Enums.DailogEnums;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Model.Enums;

namespace Brivitro.App.Data.TableauReporting
{
    partial class SynchronizeTableauReporting
    {
        /// <summary>
        /// Turns one imported dataset into at most one data process in dataProcesses; datasets is
        /// the full set of imported rows and is used to map Tableau ids to rows by ExternalId.
        /// Progress advances by one only when a process is added; an early return or a caught
        /// exception adds nothing and reports no progress.
        /// </summary>
        public void AddDatasetFlowsProcess(Brivitro.Import.Models.ObjectRow dataset, ConcurrentBag<DataProcessRow> dataProcesses, IEnumerable<Brivitro.Import.Models.ObjectRow> datasets)
        {
            try
            {
                // The dataset's ExternalId is compared with flow ids, so only a dataset that
                // stands for a Tableau flow goes further; any other dataset returns here without a
                // process.
                Flow flow = Flows.FirstOrDefault(x => x.Id == dataset.ExternalId);

                if (flow == null)
                    return;

                var upstreamTableIds = flow.UpstreamTables
                    .Select(x => x.Id)
                    .ToHashSet();
                var upstreamDatasourceIds = flow.UpstreamDatasources
                    .Select(x => x.Id)
                    .ToHashSet();

                // Upstream tables are split by schema: tables outside "Extract" are real inputs,
                // while "Extract" tables are kept below only as intermediates for tracing
                // datasource columns.
                List<Table> tableInputs = Tables
                    .Where(x => upstreamTableIds.Contains(x.Id)
                        && x.Schema != "Extract")
                    .ToList();

                // Only datasources present in PublishedDatasourcesWithColumns count, so an
                // upstream datasource id missing from that list is dropped here.
                List<Datasource> datasourceInputs = PublishedDatasourcesWithColumns
                    .Where(x => upstreamDatasourceIds.Contains(x.Id))
                    .ToList();

                List<Table> sysTables = Tables
                    .Where(x => upstreamTableIds.Contains(x.Id) && x.Schema == "Extract")
                    .ToList();
                      
                // A flow whose only upstream tables are in the "Extract" schema counts as having
                // no inputs and gets no process.
                if (!tableInputs.Any() && !datasourceInputs.Any())
                    return;

                // Maps each downstream object id to the number of flows that feed it. ToDictionary
                // throws on a duplicate id; the general catch takes that, and no process is added
                // for this dataset.
                var downstreamTableIds = flow.DownstreamTables
                    .ToDictionary(
                        x => x.Id,
                        y => y.UpstreamFlows.Count);
                var downstreamDatasourceIds = flow.DownstreamDatasources
                    .ToDictionary(
                        x => x.Id,
                        y => y.UpstreamFlows.Count);

                // When this flow has no upstream flows, an output is kept only if exactly
                // flowLimit (one) flow feeds it. Example: a downstream table fed by two flows has
                // count 2 and is dropped; if this flow itself has upstream flows, the same table
                // is kept because the count is not checked.
                var flowLimit = 1;
                List<Table> tableOutputs = flow.UpstreamFlows.IsNullOrEmpty()
                    ? Tables.Where(x => downstreamTableIds.ContainsKey(x.Id)
                        && downstreamTableIds[x.Id] == flowLimit).ToList()
                    : Tables.Where(x => downstreamTableIds.ContainsKey(x.Id)).ToList();

                List<Datasource> datasourceOutputs = flow.UpstreamFlows.IsNullOrEmpty()
                    ? PublishedDatasourcesWithColumns.Where(x => downstreamDatasourceIds.ContainsKey(x.Id)
                        && downstreamDatasourceIds[x.Id] == flowLimit).ToList()
                    : PublishedDatasourcesWithColumns.Where(x => downstreamDatasourceIds.ContainsKey(x.Id)).ToList();

                // One process per flow dataset; every inflow, outflow and column row built below
                // attaches to this instance.
                DataProcessRow dataProcess = new DataProcessRow(new SynchronizationDataProcessObject((IDataLineageObjectRow)dataset, "Default process"))
                { LineageSource = LineageSourceEnum.LineageSource.TableauReporting };

                // With no outputs there is nothing to map columns to, so the process records only
                // dataset-level inflows from inputs that have an imported row. Inputs without a
                // matching ExternalId are skipped, and the process is still added even if it ends
                // with no inflows.
                if (tableOutputs.IsNullOrEmpty() && datasourceOutputs.IsNullOrEmpty())
                {
                    foreach (var tableInput in tableInputs)
                    {
                        Brivitro.Import.Models.ObjectRow table = datasets.Where(x => x.ExternalId == tableInput.Id)
                            .FirstOrDefault();

                        if (table != null)
                        {
                            DataFlowRow inflow = new DataFlowRow(dataProcess, new SynchronizationDataFlowObject(
                                (IDataLineageObjectRow)table,
                                Shared.Enums.FlowDirectionEnum.TypeToString(Brivitro.Shared.Enums.FlowDirectionEnum.Direction.Inflow)))
                            { LineageSource = dataProcess.LineageSource };

                            dataProcess.InflowRows.Add(inflow);
                        }

                    }
                    foreach (var datasourceInput in datasourceInputs)
                    {
                        Brivitro.Import.Models.ObjectRow datasource = datasets.Where(x => x.ExternalId == datasourceInput.Id)
                            .FirstOrDefault();

                        if (datasource != null)
                        {
                            DataFlowRow inflow = new DataFlowRow(dataProcess, new SynchronizationDataFlowObject(
                                (IDataLineageObjectRow)datasource,
                                Shared.Enums.FlowDirectionEnum.TypeToString(Brivitro.Shared.Enums.FlowDirectionEnum.Direction.Inflow)))
                            { LineageSource = dataProcess.LineageSource };

                            dataProcess.InflowRows.Add(inflow);
                        }

                    }

                    dataProcesses.Add(dataProcess);

                    // Counts one finished process for the lineage download task; the same step
                    // follows the full path below.
                    ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.LineageDownload, 1);
                    return;
                }

                // Each datasource input is paired with every output of both kinds; the Extract
                // tables are passed along because datasource fields reach outputs through them.
                foreach (var datasourceInput in datasourceInputs)
                {
                    foreach (var datasource in datasourceOutputs)
                    {
                        GetColumnFlowDatasourceToDatasource(datasourceInput, datasource, sysTables, dataProcess, datasets);
                    }

                    foreach (var table in tableOutputs)
                    {
                        GetColumnFlowDatasourceToTable(datasourceInput, table, sysTables, dataProcess, datasets);
                    }
                }

                // A table input is used only if at least one flow input field has that table as
                // its single upstream table; fields drawing on several tables do not qualify it.
                foreach (var tableInput in tableInputs)
                {
                    if (flow.InputFields.Any(x => x.UpstreamTables.Any(y => y.Id == tableInput.Id) && x.UpstreamTables.Count == 1))
                    {
                        foreach (var datasource in datasourceOutputs)
                        {
                            // This builder takes the output datasource first and the input table
                            // second, the reverse of the datasource-to-table call above.
                            GetColumnFlowTableToDatasource(datasource, tableInput, dataProcess, datasets);
                        }

                        foreach (var table in tableOutputs)
                        {
                            GetColumnFlowTableToTable(tableInput, table, dataProcess, datasets);
                        }
                    }
                }

                // The process is added only after all pairs are processed.
                // GetColumnFlowDatasourceToTable catches its own exceptions, so a failing
                // datasource-to-table pair does not stop the remaining pairs.
                dataProcesses.Add(dataProcess);

                ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.LineageDownload, 1);
            }
            catch (TableauException ex)
            {
                // Tableau errors show a message box that includes the failing query; any other
                // exception goes to the general handler under errorMessageCaption.
                ExceptionHandler?.ShowMessageBox(ProgressManager, ex.Message, "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error, ex.Query);
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, prefixMessage: null, caption: errorMessageCaption, progressManager: ProgressManager);
            }
        }

        /// <summary>
        /// Traces each column field of the source datasource through an upstream column in an
        /// Extract-schema table, then to the target table column that lists that extract column
        /// upstream, and records the pair as a column flow. Column rows are gathered locally and
        /// appended only at the end, so an exception drops all of them, while inflow and outflow
        /// rows already added stay on the process.
        /// </summary>
        void GetColumnFlowDatasourceToTable(Datasource datasource, Table table, List<Table> SystemTables, DataProcessRow dataProcess, IEnumerable<Brivitro.Import.Models.ObjectRow> datasets)
        {
            try
            {
                var columnFlows = new List<DataLineageColumnsFlowRow>();

                // Both sides must be imported rows matched by ExternalId; otherwise nothing is
                // recorded for this pair.
                Brivitro.Import.Models.ObjectRow datasourceObject = datasets.Where(x =>
                        x.ExternalId == datasource.Id).FirstOrDefault();

                Brivitro.Import.Models.ObjectRow tableObject =
                    datasets.Where(x => x.ExternalId == table.Id).FirstOrDefault();

                if (datasourceObject != null && tableObject != null)
                {
                    if (datasource?.FieldsConnection?.Nodes != null)
                    {
                        foreach (var field in datasource.FieldsConnection.Nodes)
                        {
                            //// some fields could throw error due to inability to cast them but endpoint
                            //// returns those fields anyway
                            if (field?.Id != null)
                            {
                                // LineageFields supplies the upstream-column detail; a field with
                                // no entry yields null and is skipped by the null check below.
                                var lineageField = LineageFields.GetValueOrDefault(field.Id);

                                // Only fields whose Typename is "ColumnField" are traced; other
                                // field kinds add nothing.
                                if (field.Typename.Equals("ColumnField"))
                                {
                                    if (lineageField?.UpstreamColumnsConnection?.Nodes != null)
                                    {
                                        foreach (var upstreamColumn in lineageField.UpstreamColumnsConnection.Nodes)
                                        {
                                            // Only upstream columns whose table is not itself an
                                            // imported dataset are followed. The next lookup also
                                            // requires that table to be one of the flow's Extract
                                            // tables.
                                            if (!datasets.Any(x => x.ExternalId == upstreamColumn.Table?.Id))
                                            {
                                                var sysTableIN = SystemTables.Where(x => x.Id == upstreamColumn.Table?.Id).FirstOrDefault();
                
                                                if (sysTableIN != null)
                                                {

                                                    // A new inflow/outflow pair is added for each
                                                    // qualifying upstream column, before any column
                                                    // match is known. A datasource with several such
                                                    // columns therefore adds several pairs, and a pair
                                                    // can exist without a column row.
                                                    var inflow = new DataFlowRow(dataProcess, new SynchronizationDataFlowObject(
                                                            (IDataLineageObjectRow)datasourceObject,
                                                            Shared.Enums.FlowDirectionEnum.TypeToString(Brivitro.Shared.Enums.FlowDirectionEnum.Direction.Inflow)))
                                                    { LineageSource = dataProcess.LineageSource };

                                                    var outflow = new DataFlowRow(dataProcess, new SynchronizationDataFlowObject(
                                                        (IDataLineageObjectRow)tableObject,
                                                        Shared.Enums.FlowDirectionEnum.TypeToString(Brivitro.Shared.Enums.FlowDirectionEnum.Direction.Outflow)))
                                                    { LineageSource = dataProcess.LineageSource };

                                                    dataProcess.InflowRows.Add(inflow);
                                                    dataProcess.OutflowRows.Add(outflow);

                                                    // The cached columns of the imported rows carry
                                                    // ExternalId values, which are compared with Tableau
                                                    // field and column ids below.
                                                    var sysInputs = GetColumnsFromCache(datasourceObject.ObjectId);
                                                    var sysOutputs = GetColumnsFromCache(tableObject.ObjectId);

                                                    var inflowColumn = sysInputs.Where(x => x.ExternalId == field.Id).FirstOrDefault();
                                                    var sysColumnIN = sysTableIN.ColumnsConnection?.Nodes?.Where(x => x.Id == upstreamColumn.Id).FirstOrDefault();

                                                    if (sysColumnIN != null)
                                                    {
                                                        // Finds the target table's column whose upstream
                                                        // columns include the extract column, and uses only
                                                        // the first match. Example: if field F comes from
                                                        // extract column E and table column C lists E
                                                        // upstream, the row maps F to C.
                                                        var outputColumn = LineageColumns?.Values?.Where(x => x.Table.Id == table.Id
                                                                && x.UpstreamColumnsConnection.Nodes.Any(y => y.Id == sysColumnIN.Id))
                                                            .FirstOrDefault();

                                                        if (outputColumn != null)
                                                        {
                                                            var outflowColumn = sysOutputs.Where(x => x.ExternalId == outputColumn.Id).FirstOrDefault();

                                                            if (inflowColumn != null && outflowColumn != null)
                                                            {
                                                                // The constructor gets null; the row is tied to the
                                                                // process and to the flow rows through its
                                                                // properties and is marked Added.
                                                                var dataLineageColumnsFlowRow = new DataLineageColumnsFlowRow(null)
                                                                {
                                                                    RowState = ManagingRowsEnum.ManagingRows.Added,
                                                                    InflowColumnName = inflowColumn.Name,
                                                                    OutflowColumnName = outflowColumn.Name,
                                                                    InflowRow = inflow,
                                                                    OutflowRow = outflow,
                                                                    InflowColumnId =
                                                                        inflowColumn
                                                                            .ColumnId,
                                                                    OutflowColumnId = outflowColumn.ColumnId,
                                                                    ProcessRow =
                                                                        dataProcess,
                                                                    Source = UserTypeEnum.UserType.Neutral,
                                                                    LineageSource = dataProcess.LineageSource,
                                                                    InflowColumnType =
                                                                        SharedObjectTypeEnum
                                                                            .TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                                                    OutflowColumnType =
                                                                        SharedObjectTypeEnum
                                                                            .TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                                                };

                                                                columnFlows.Add(dataLineageColumnsFlowRow);
                                                            }

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

                // Column rows are attached only here, after every field has been checked.
                dataProcess.Columns.AddRange(columnFlows);
            }
            catch (TableauException ex)
            {
                // As in the caller, a Tableau error shows its query, and the process keeps
                // whatever flow rows were added before the failure.
                ExceptionHandler?.ShowMessageBox(ProgressManager, ex.Message, "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error, ex.Query);
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, prefixMessage: null, caption: errorMessageCaption, progressManager: ProgressManager);
            }
        }
    }
}
