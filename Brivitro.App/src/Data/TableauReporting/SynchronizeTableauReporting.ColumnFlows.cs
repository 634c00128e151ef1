/*
 * Builds column-level lineage between Tableau objects that were synchronized as datasets, for
 * three pairings: table to datasource, table to table, and datasource to datasource. Each builder
 * first resolves its two endpoints to dataset rows by matching ExternalId against the object's
 * Tableau id. For every qualifying upstream column link it adds a new inflow/outflow DataFlowRow
 * pair to the process. It then looks up both sides' columns through GetColumnsFromCache, keyed by
 * the dataset's ObjectId, and collects a DataLineageColumnsFlowRow when both sides are found. The
 * collected rows are appended to dataProcess.Columns in one batch at the end, and table-to-table
 * reads upstream links from the shared LineageColumns lookup rather than from the table itself.
 */
using Autofac;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Tools;
using Brivitro.Import.Interfaces;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Repository;
using Brivitro.Shared.Enums;
using Brivitro.Model.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brivitro.Import;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.TableauConnector;
using Brivitro.TableauConnector.Models;
using Brivitro.Model.Data.Tables.Columns;

namespace Brivitro.App.Data.TableauReporting
{
    internal partial class SynchronizeTableauReporting : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Links each ColumnField of the datasource to the table columns it draws from. If either
        /// the table or the datasource has no matching dataset row, nothing is added beyond the
        /// empty AddRange at the end.
        /// </summary>
        private void GetColumnFlowTableToDatasource(Datasource datasource, Table table, DataProcessRow dataProcess, IEnumerable<Brivitro.Import.Models.ObjectRow> datasets)
        {
            var columnsFlow = new List<DataLineageColumnsFlowRow>();

            // FirstOrDefault means that when several dataset rows share the same ExternalId, only
            // the first is used as the endpoint.
            var inflowtableDataset = datasets.Where(x => x.ExternalId == table.Id).FirstOrDefault();
            var outflowdataSourceDataset = datasets.Where(x => x.ExternalId == datasource.Id).FirstOrDefault();
            if (inflowtableDataset != null && outflowdataSourceDataset != null)
            {

                if (datasource?.FieldsConnection?.Nodes != null)
                {
                    foreach (var item in datasource.FieldsConnection.Nodes)
                    {
                        string typename = item.Typename;
                        // Ordinal, case-sensitive comparison, so only fields typed exactly
                        // "ColumnField" are followed and any other field kind is skipped.
                        if (typename.Equals("ColumnField"))
                        {
                            if (item.UpstreamColumnsConnection?.Nodes != null)
                            {
                                foreach (var upstream in item.UpstreamColumnsConnection.Nodes)
                                {
                                    // The test accepts an upstream column whose table is any
                                    // synchronized dataset, not only the given table. The column
                                    // lookup below searches only the given table's cached columns,
                                    // so a column from another dataset table yields no column row.
                                    if (datasets.Any(x => x.ExternalId == upstream.Table?.Id))
                                    {
                                        // A fresh flow pair is created per upstream link. A field
                                        // with three qualifying upstream columns therefore adds
                                        // three inflow and three outflow rows, all pointing at the
                                        // same two datasets.
                                        var InflowFlow = new DataFlowRow(dataProcess, new Model.Data.DataLineage.SynchronizationDataFlowObject(inflowtableDataset,
                                            FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                                        { LineageSource = dataProcess.LineageSource };

                                        var OutflowFlow = new DataFlowRow(dataProcess, new
                                            Model.Data.DataLineage.SynchronizationDataFlowObject(outflowdataSourceDataset, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                                        { LineageSource = dataProcess.LineageSource };


                                        dataProcess.InflowRows.Add(InflowFlow);
                                        dataProcess.OutflowRows.Add(OutflowFlow);

                                        // The cache is keyed by the dataset's internal ObjectId,
                                        // while the lookups inside it match the Tableau id held in
                                        // ExternalId.
                                        var inflowColumns = GetColumnsFromCache(inflowtableDataset.ObjectId);
                                        var outflowColumns = GetColumnsFromCache(outflowdataSourceDataset.ObjectId);


                                        // The inflow side is matched by the upstream column's
                                        // Tableau id; the outflow side is matched by the
                                        // datasource field's own id.
                                        var inflowColumn = inflowColumns.Where(x => x.ExternalId == upstream.Id).FirstOrDefault();
                                        var outflowField = outflowColumns.Where(x => x.ExternalId == item.Id).FirstOrDefault();

                                        // When either column is missing from the cache, the flow
                                        // pair added above stays on the process, but no column row
                                        // is produced for this link.
                                        if (inflowColumn != null && outflowField != null)
                                        {
                                            // Rows are marked New with Synchronization as their
                                            // source, and both ends are typed as Column.
                                            var columnFlow = new DataLineageColumnsFlowRow
                                            {
                                                RowState = ManagingRowsEnum.ManagingRows.New,
                                                InflowColumnName = inflowColumn.Name,
                                                OutflowColumnName = outflowField.Name,
                                                InflowRow = InflowFlow,
                                                OutflowRow = OutflowFlow,
                                                InflowColumnId = inflowColumn.ColumnId,
                                                OutflowColumnId = outflowField.ColumnId,
                                                ProcessRow = dataProcess,
                                                Source = UserTypeEnum.UserType.Synchronization,
                                                LineageSource = dataProcess.LineageSource,
                                                InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                                OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column)
                                            };
                                            columnsFlow.Add(columnFlow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // This runs on every call, so a missing endpoint simply appends an empty list.
            dataProcess.Columns.AddRange(columnsFlow);
        }

        /// <summary>
        /// Links the columns of tableOutput to the columns of tableInput that feed them. Upstream
        /// links come from LineageColumns, keyed by each output column's id, rather than from
        /// tableOutput itself.
        /// </summary>
        private void GetColumnFlowTableToTable(Table tableInput, Table tableOutput, DataProcessRow dataProcess, IEnumerable<Brivitro.Import.Models.ObjectRow> datasets)
        {
            // Column rows are appended only after the whole loop finishes. An exception anywhere
            // therefore discards every row collected so far, though flow pairs already added to
            // the process remain.
            try
            {
                var columnsFlow = new List<DataLineageColumnsFlowRow>();
                var inflowTableDataset = datasets.Where(x => x.ExternalId == tableInput.Id).FirstOrDefault();
                var outflowTableDataset = datasets.Where(x => x.ExternalId == tableOutput.Id).FirstOrDefault();
                if (inflowTableDataset != null && outflowTableDataset != null)
                {
                    if (tableOutput?.ColumnsConnection?.Nodes != null)
                    {
                        foreach (var columns in tableOutput.ColumnsConnection.Nodes)
                        {
                            if (columns?.Id != null)
                            {
                                // GetValueOrDefault yields null for an id with no lineage entry,
                                // and the check below then skips that output column.
                                var lineage = LineageColumns.GetValueOrDefault(columns.Id);
                                if (lineage?.UpstreamColumnsConnection?.Nodes != null)
                                {
                                    foreach (var column in lineage.UpstreamColumnsConnection.Nodes)
                                    {
                                        // Only upstream columns that belong to the input table are
                                        // linked, because an output column can draw from several
                                        // tables. Upstream columns without a Table are skipped.
                                        if (column.Table?.Id == inflowTableDataset.ExternalId)
                                        {
                                            var InflowFlow = new DataFlowRow(dataProcess, new Model.Data.DataLineage.SynchronizationDataFlowObject(inflowTableDataset,
                                                FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                                            { LineageSource = dataProcess.LineageSource };

                                            var OutflowFlow = new DataFlowRow(dataProcess, new
                                                Model.Data.DataLineage.SynchronizationDataFlowObject(outflowTableDataset,
                                                FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                                            { LineageSource = dataProcess.LineageSource };

                                            dataProcess.InflowRows.Add(InflowFlow);
                                            dataProcess.OutflowRows.Add(OutflowFlow);

                                            var inflowColumns = GetColumnsFromCache(inflowTableDataset.ObjectId);
                                            var outflowColumns = GetColumnsFromCache(outflowTableDataset.ObjectId);
                                            // Here column is the upstream column from the input
                                            // table, and columns is the output table's column; the
                                            // two names are easy to swap.
                                            var inflowColumn = inflowColumns.Where(x => x.ExternalId == column.Id).FirstOrDefault();
                                            var outflowColumn = outflowColumns.Where(x => x.ExternalId == columns.Id).FirstOrDefault();

                                            // If either cached lookup misses, the flow pair
                                            // already added stays, but no column row is recorded.
                                            if (inflowColumn != null && outflowColumn != null)
                                            {
                                                var columnFlow = new DataLineageColumnsFlowRow
                                                {
                                                    RowState = ManagingRowsEnum.ManagingRows.New,
                                                    InflowColumnName = inflowColumn.Name,
                                                    OutflowColumnName = outflowColumn.Name,
                                                    InflowRow = InflowFlow,
                                                    OutflowRow = OutflowFlow,
                                                    InflowColumnId = inflowColumn.ColumnId,
                                                    OutflowColumnId = outflowColumn.ColumnId,
                                                    ProcessRow = dataProcess,
                                                    Source = UserTypeEnum.UserType.Synchronization,
                                                    LineageSource = dataProcess.LineageSource,
                                                    InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                                    OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column)

                                                };
                                                columnsFlow.Add(columnFlow);
                                            }
                                        }
                                    }
                                }
                            }


                        }
                    }

                }

                // Reached only when no exception occurred, and then it runs even if nothing
                // matched.
                dataProcess.Columns.AddRange(columnsFlow);
            }
            catch (TableauException ex)
            {
                // A TableauException is shown to the user together with its query text. Because of
                // the null-conditional call, nothing is shown or logged when ExceptionHandler is
                // null.
                ExceptionHandler?.ShowMessageBox(ProgressManager, ex.Message, "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok,
                Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error, ex.Query);
            }
            catch (Exception ex)
            {
                // Any other failure goes to the general handler with the shared error caption. As
                // above, a null handler means the error passes silently.
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
            }
        }

        /// <summary>
        /// Links two datasources through a system table that is not itself a synchronized dataset.
        /// For example, if input field F1 draws from column C7 of system table T, and output field
        /// G2 also draws from C7, a row F1→G2 is produced.
        /// </summary>
        private void GetColumnFlowDatasourceToDatasource(Datasource datasourceInput, Datasource datasourceOutput, List<Table> SystemTables, DataProcessRow dataProcess, IEnumerable<Brivitro.Import.Models.ObjectRow> datasets)
        {
            var columnsFlow = new List<DataLineageColumnsFlowRow>();
            var inflowdataSourceDataset = datasets.Where(x => x.ExternalId == datasourceInput.Id).FirstOrDefault();
            var outflowdataSourceDataset = datasets.Where(x => x.ExternalId == datasourceOutput.Id).FirstOrDefault();
            if (inflowdataSourceDataset != null && outflowdataSourceDataset != null)
            {

                if (datasourceInput?.FieldsConnection?.Nodes != null)
                {
                    foreach (var item in datasourceInput.FieldsConnection.Nodes)
                    {
                        string typename = item.Typename;
                        if (typename.Equals("ColumnField"))
                        {
                            if (item.UpstreamColumnsConnection?.Nodes != null)
                            {
                                foreach (var upstreamColumn in item.UpstreamColumnsConnection.Nodes)
                                {
                                    // Negated on purpose: only upstream columns whose table is
                                    // outside the synchronized datasets lead to a system-table
                                    // lookup, and a column with no Table matches no dataset.
                                    if (!datasets.Any(x => x.ExternalId == upstreamColumn.Table?.Id))
                                    {
                                        // System tables are matched by their Tableau id; an
                                        // upstream column whose table is absent from SystemTables
                                        // is skipped.
                                        var sysTable = SystemTables.Where(x => x.Id == upstreamColumn.Table?.Id).FirstOrDefault();
                                        if (sysTable != null)
                                        {
                                            // The flow pair is added as soon as the system table
                                            // is found, before the output field is known. It stays
                                            // even if no output field or cached column matches
                                            // later.
                                            var InflowFlow = new DataFlowRow(dataProcess, new
                                                Model.Data.DataLineage.SynchronizationDataFlowObject(inflowdataSourceDataset, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                                            { LineageSource = dataProcess.LineageSource };

                                            var OutflowFlow = new DataFlowRow(dataProcess, new
                                                Model.Data.DataLineage.SynchronizationDataFlowObject(outflowdataSourceDataset, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                                            { LineageSource = dataProcess.LineageSource };


                                            dataProcess.InflowRows.Add(InflowFlow);
                                            dataProcess.OutflowRows.Add(OutflowFlow);

                                            var inflowColumns = GetColumnsFromCache(inflowdataSourceDataset.ObjectId);
                                            var outflowColumns = GetColumnsFromCache(outflowdataSourceDataset.ObjectId);


                                            // The inflow side is the input datasource's own field,
                                            // not the system column it draws from.
                                            var inflowField = inflowColumns.Where(x => x.ExternalId == item.Id).FirstOrDefault();
                                            // This confirms the upstream column is listed among
                                            // the system table's columns before its id is used to
                                            // search the output datasource.
                                            var sysColumnIN = sysTable.ColumnsConnection.Nodes.Where(x => x.Id == upstreamColumn.Id).FirstOrDefault();
                                            // Picks the first output field with any upstream
                                            // column carrying the same id. If several output
                                            // fields share that system column, only the first is
                                            // linked.
                                            var outputColumn = sysColumnIN == null ? null : datasourceOutput.FieldsConnection.Nodes.Where(x => x.UpstreamColumnsConnection.Nodes.Any(y => y.Id == sysColumnIN.Id)).FirstOrDefault();
                                            if (outputColumn != null)
                                            {
                                                var outflowColumn = outflowColumns.Where(x => x.ExternalId == outputColumn.Id).FirstOrDefault();
                                                // Both cached lookups must succeed; otherwise the
                                                // link is dropped without a column row.
                                                if (inflowField != null && outflowColumn != null)
                                                {
                                                    var columnFlow = new DataLineageColumnsFlowRow
                                                    {
                                                        RowState = ManagingRowsEnum.ManagingRows.New,
                                                        InflowColumnName = inflowField.Name,
                                                        OutflowColumnName = outflowColumn.Name,
                                                        InflowRow = InflowFlow,
                                                        OutflowRow = OutflowFlow,
                                                        InflowColumnId = inflowField.ColumnId,
                                                        OutflowColumnId = outflowColumn.ColumnId,
                                                        ProcessRow = dataProcess,
                                                        Source = UserTypeEnum.UserType.Synchronization,
                                                        LineageSource = dataProcess.LineageSource,
                                                        InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                                        OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column)
                                                    };
                                                    columnsFlow.Add(columnFlow);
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
            // Runs on every call, including when either dataset was not found.
            dataProcess.Columns.AddRange(columnsFlow);
        }

        /// <summary>
        /// Builds a filter for TableWithSchemaByDatabaseObject entries, matching schema and name
        /// with ordinal, case-sensitive Equals. For example, ("dbo", "Orders") matches only schema
        /// "dbo" with name "Orders", and (null, "Orders") matches "Orders" only when its schema is
        /// null or empty.
        /// </summary>
        private static Func<TableWithSchemaByDatabaseObject, bool> ConnectionPredicate(string schema, string table)
        {
            if (string.IsNullOrEmpty(schema) && string.IsNullOrEmpty(table))
            {
                // With both schema and table empty there is nothing to match on, so the predicate
                // rejects every entry.
                return t => false;
            }
            else if (string.IsNullOrEmpty(schema))
            {
                // A missing schema matches only entries that also lack a schema, so "dbo"."Orders"
                // does not satisfy (null, "Orders").
                return t => String.IsNullOrEmpty(t.Schema) && t.Name != null && t.Name.Equals(table);
            }
            else
            {
                // When a schema is given but table is null, Name.Equals(null) is false, so no
                // entry matches. An empty table string matches only entries whose Name is empty.
                return t => t.Schema != null && t.Schema.Equals(schema) && t.Name != null && t.Name.Equals(table);
            }
        }

    }
}
