/*
 * Turns workspace flow records into data process rows for the given tables, each with an outflow,
 * an optional inflow and column-level lineage. CreateSourceTableProcesses walks the flows and
 * keeps those whose out-flow name matches a table and whose processor id maps to an already added
 * object. It builds one process for each of them. ProcessColumnLineage pairs columns of the two
 * tables using the lineage records grouped in the constructor. GetColumnsForLineage loads table
 * columns through a single unit of work per call and caches them for the builder's lifetime.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using static Brivitro.App.StaticData;
using Brivitro.CoalesceConnector;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Models;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.Coalesce.DataLineage
{
    /// <summary>
    /// Builds data processes for each Table/View in workspace
    /// </summary>
    public class SourceTableProcessBuilder
    {
        private readonly List<FlowRecord> workspaceFlow;
        private readonly Dictionary<string, ObjectRow> addedObjects;
        /// <summary>
        /// Key order is target node, then source node. Lookups built from a flow put its out-flow
        /// name first and its in-flow name second, and tuple equality matches them by position, not
        /// by element name.
        /// </summary>
        private readonly Dictionary<(string TargetNodeName, string SourceNodeName), List<ColumnLineageRecord>> columnLineageMap;
        /// <summary>
        /// Keyed by table id and kept across calls to CreateSourceTableProcesses, so columns loaded
        /// once are reused by later calls on the same builder.
        /// </summary>
        private readonly Dictionary<int, List<ColumnObject>> columnsForLineageCache = new Dictionary<int, List<ColumnObject>>();

        public SourceTableProcessBuilder(
            Dictionary<string, ObjectRow> addedObjects,
            List<FlowRecord> workspaceFlow,
            List<ColumnLineageRecord> columnLineage)
        {
            // Null flows or objects become empty collections, so the builder simply yields no
            // processes.
            this.workspaceFlow = workspaceFlow ?? new List<FlowRecord>();
            this.addedObjects = addedObjects ?? new Dictionary<string, ObjectRow>();

            // columnLineage is grouped directly, so it must not be null. Each (target, source)
            // pair collects all of its records, duplicates included.
            columnLineageMap = columnLineage
                .GroupBy(cl => (TargetNodeName: cl.TargetNodeName, SourceNodeName: cl.SourceNodeName))
                .ToDictionary(grp => grp.Key, grp => grp.ToList());
        }

        public List<DataProcessRow> CreateSourceTableProcesses(List<TableObject> sourceTables)
        {
            var processRows = new List<DataProcessRow>();
            // Null or empty input returns an empty list before any unit of work is opened.
            if (sourceTables.IsNullOrEmpty())
            {
                return processRows;
            }

            // One unit of work serves every column query in this call and is disposed when the
            // method returns.
            using var unitOfWork = ConcurrentUnitOfWorkFactory.Create().Value;

            foreach (var flow in workspaceFlow)
            {
                // The name match is exact and case-sensitive, and with duplicate names the first
                // table wins. Flows naming no known table, or whose processor id has no added
                // object, are skipped silently.
                var sourceTable = sourceTables.FirstOrDefault(t => t.Name.Equals(flow.OutFlowName));
                if (sourceTable is not null
                    && addedObjects.TryGetValue(flow.ProcessorId, out var objectRow))
                {
                    var process = new DataProcessRow(new SynchronizationDataProcessObject(
                        objectRow,
                        "Default process"));

                    var outFlow = new DataFlowRow(
                        process,
                        new SynchronizationDataFlowObject(sourceTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)));
                    process.OutflowRows.Add(outFlow);

                    // Loaded before checking for an inflow, so outflow-only processes still fill
                    // the cache.
                    var outFlowColumns = GetColumnsForLineage(sourceTable.Id, unitOfWork);

                    // An empty or blank in-flow name produces a process with only its outflow and
                    // no column lineage.
                    if (!string.IsNullOrWhiteSpace(flow.InFlowName))
                    {
                        var targetTable = sourceTables.FirstOrDefault(t => t.Name.Equals(flow.InFlowName));
                        if (targetTable is null)
                        {
                            // When the in-flow table is not among sourceTables, the whole process
                            // is dropped, including the outflow already attached to it.
                            continue;
                        }

                        var inFlow = new DataFlowRow(
                            process,
                            new SynchronizationDataFlowObject(targetTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)));
                        process.InflowRows.Add(inFlow);

                        var inFlowColumns = GetColumnsForLineage(targetTable.Id, unitOfWork);

                        process.Columns.AddRange(ProcessColumnLineage(
                            flow,
                            process,
                            outFlow,
                            outFlowColumns,
                            inFlow,
                            inFlowColumns));
                    }

                    // Each matching flow adds its own process, so flows sharing a processor id
                    // yield several processes for the same object.
                    processRows.Add(process);
                }
            }

            return processRows;
        }

        private List<DataLineageColumnsFlowRow> ProcessColumnLineage(
            FlowRecord flow,
            DataProcessRow process,
            DataFlowRow outFlow,
            List<ColumnObject> outFlowColumns,
            DataFlowRow inFlow,
            List<ColumnObject> inFlowColumns)
        {
            var columnLineages = new List<DataLineageColumnsFlowRow>();

            var key = (OutFlowName: flow.OutFlowName, InFlowName: flow.InFlowName);
            // With no lineage records for this target/source pair, the inflow is kept but gets no
            // column rows.
            if (!columnLineageMap.TryGetValue(key, out var matchingColumnLineages))
            {
                return columnLineages;
            }

            foreach (var matching in matchingColumnLineages)
            {
                // Source columns are looked up on the inflow table and target columns on the
                // outflow table, ignoring case. For a record with SourceColumnName "id" and
                // TargetColumnName "CUSTOMER_ID", inflow column "ID" and outflow column
                // "customer_id" pair up.
                var inFlowColumn = inFlowColumns?.FirstOrDefault(c =>
                    c.Name.Equals(matching.SourceColumnName, StringComparison.OrdinalIgnoreCase));
                var outFlowColumn = outFlowColumns?.FirstOrDefault(c =>
                    c.Name.Equals(matching.TargetColumnName, StringComparison.OrdinalIgnoreCase));

                // A record is skipped if either column is missing, and the first column matching
                // by name is used when a table has several.
                if (inFlowColumn != null && outFlowColumn != null && inFlow != null)
                {
                    columnLineages.Add(
                        new DataLineageColumnsFlowRow()
                        {
                            RowState = Model.Enums.ManagingRowsEnum.ManagingRows.Add,
                            InflowRow = inFlow,
                            InflowColumnId = inFlowColumn.ColumnId,
                            InflowColumnName = inFlowColumn.Name,
                            InflowColumnPath = inFlowColumn.Path,
                            InflowColumnType = inFlowColumn.ItemType,
                            OutflowRow = outFlow,
                            OutflowColumnId = outFlowColumn.ColumnId,
                            OutflowColumnName = outFlowColumn.Name,
                            OutflowColumnPath = outFlowColumn.Path,
                            OutflowColumnType = outFlowColumn.ItemType,
                            Source = UserTypeEnum.UserType.SourceProject,
                            LineageSource = process.LineageSource,
                            ProcessRow = process,
                        });
                }
            }

            return columnLineages;
        }

        // Cache columns to avoid multiple database queries for the same table
        private List<ColumnObject> GetColumnsForLineage(int objectId, Data.MetadataServer.IUnitOfWork unitOfWork)
        {
            // Empty results are cached too, so a table without columns is queried only once per
            // builder.
            if (!columnsForLineageCache.TryGetValue(objectId, out var columns))
            {
                columns = unitOfWork.Column.GetColumnsByTableId(objectId).ToList();
                columnsForLineageCache[objectId] = columns;
            }
            return columns;
        }
    }
}
