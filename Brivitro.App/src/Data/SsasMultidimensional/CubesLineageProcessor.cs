/*
 * Builds data lineage process rows for SSAS multidimensional cubes by linking each cube measure
 * that is bound to a source table column to that column. The constructor loads the database's cube
 * measure columns once, keyed by external id. GetCubesLineage walks the cubes either in parallel
 * or one by one, depending on configuration. AddCubesProcess creates one process per cube, with a
 * single outflow to the cube and one inflow per matched source table. Column lists per source
 * table are cached across cubes behind a lock, because the cubes may be processed on several
 * threads.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.App.Data.SsasMultidimensional.Helpers;
using static Brivitro.App.StaticData;
using Brivitro.App.Tools;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Microsoft.AnalysisServices;
using Autofac.Features.OwnedInstances;

namespace Brivitro.App.Data.SsasMultidimensional
{
    internal class CubesLineageProcessor
    {
        private readonly ISynchronizeParameters synchronizeParameters;
        public static readonly string inDirection = FlowDirectionEnum.Direction.Inflow.ToString();
        public static readonly string outDirection = FlowDirectionEnum.Direction.Outflow.ToString();
        /// <summary>
        /// Cube measure column summaries keyed by external id; filled in the constructor and only
        /// read afterwards.
        /// </summary>
        private readonly Dictionary<string, ColumnRowSummary> cubeColumnRowsCache;
        /// <summary>
        /// Columns of each source table keyed by table id, filled lazily by AddCubesProcess; every
        /// access goes through a lock because parallel workers share it.
        /// </summary>
        private readonly Dictionary<int, List<ColumnObject>> columnsByTableCache = [];

        public CubesLineageProcessor(ISynchronizeParameters synchronizeParameters)
        {
            this.synchronizeParameters = synchronizeParameters;

            // Requires ImportDatabaseRow and its Id to be set, or the Value call throws.
            // DistinctBy keeps the first row of each duplicate external id so ToDictionary does
            // not throw, and a null query result becomes an empty dictionary.
            cubeColumnRowsCache =
               App.StaticData.UnitOfWork.Column
                   .GetColumnsForLineageByDatabaseId((this.synchronizeParameters.ImportDatabaseRow?.Id).Value)
                   ?.Where(c => c.DataLinkObjectType == SharedObjectTypeEnum.ObjectType.Cube &&
                                c.ExternalId != null &&
                                c.ObjectSubtype == SharedObjectSubtypeEnum.ObjectSubtype.CubeMeasure)
                   .DistinctBy(c => c.ExternalId)
                   .ToDictionary(c => c.ExternalId, c => c) ?? [];
        }

        /// <summary>
        /// Returns one process row per cube whose measure collection is not null; a null argument
        /// yields an empty result. Rows come back in no fixed order.
        /// </summary>
        internal IEnumerable<DataProcessRow> GetCubesLineage(Dictionary<ObjectRow, Cube> cubes, List<TableWithSchemaByDatabaseObject> sourceObjects)
        {
            var dataProcesses = new ConcurrentBag<DataProcessRow>();

            if (cubes == null || sourceObjects == null)
                return dataProcesses;

            // Parallel processing is the default; the configuration switch forces a sequential
            // loop with the same per-cube work.
            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                var options = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
                Parallel.ForEach(cubes, options, (cube) =>
                {
                    var measures = cube.Value.AllMeasures;
                    if (measures == null)
                        return;

                    AddCubesProcess(cube, measures, dataProcesses, sourceObjects);
                });
            }
            else
            {
                foreach (var cube in cubes)
                {
                    var measures = cube.Value.AllMeasures;
                    if (measures == null)
                        continue;

                    AddCubesProcess(cube, measures, dataProcesses, sourceObjects);
                }
            }
            return dataProcesses;
        }

        private void AddCubesProcess(KeyValuePair<ObjectRow, Cube> cube, MeasureEnumerator measures, ConcurrentBag<DataProcessRow> dataProcesses, List<TableWithSchemaByDatabaseObject> sourceObjects)
        {
            // Each call gets its own owned unit of work, so parallel cubes do not share one; it is
            // disposed when the cube is done.
            using (Owned<IConcurrentUnitOfWork> concurrentUnitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create())
            {
                var dataProcess = SsasMultidimensionalLineageHelper.CreateDataProcessRow(cube.Key, LineageSourceEnum.LineageSource.SSAS_Multidimensional);
                var outDataFlow = new DataFlowRow(dataProcess, new Brivitro.Model.Data.DataLineage.SynchronizationDataFlowObject(cube.Key, outDirection)) { LineageSource = dataProcess.LineageSource };
                dataProcess.OutflowRows.Add(outDataFlow);

                var sourceTableAndMetadataColumns = new Dictionary<TableWithSchemaByDatabaseObject, List<(ColumnObject Column, ColumnRowSummary ColumnRowSummary)>>();

                foreach (var measureObj in measures)
                {
                    if (measureObj is Measure measureObject &&
                        measureObject.Source?.Source is ColumnBinding sourceBinding)
                    {
                        // Source tables are matched on "DataSourceID.TableID"; for example, data
                        // source "DS1" and table "dbo_Sales" give "DS1.dbo_Sales". Measures that
                        // are not column-bound, or whose table is not found, are skipped.
                        var sourceTable = sourceObjects.FirstOrDefault(s => s.ExternalId == $"{measureObject.ParentCube.DataSourceView.DataSourceID}.{sourceBinding.TableID}");

                        if (sourceTable != null)
                        {
                            List<ColumnObject> columns;
                            lock (columnsByTableCache)
                            {
                                if (!columnsByTableCache.TryGetValue(sourceTable.Id, out columns))
                                {
                                    columns = concurrentUnitOfWork.Value.Column.GetDataByTable(sourceTable.Id, true) ?? [];
                                    columnsByTableCache[sourceTable.Id] = columns;
                                }
                            }

                            // Source columns are matched on "TableID.ColumnID", such as
                            // "dbo_Sales.Amount".
                            var column = columns.FirstOrDefault(c => c.ExternalId == $"{sourceBinding.TableID}.{sourceBinding.ColumnID}");
                            if (column != null)
                            {
                                // Builds the measure's key as Database.Cube.Measure, dropping null
                                // or empty parts. For example, "Sales", "Orders" and "Amount" give
                                // "Sales.Orders.Amount", while a missing cube name gives
                                // "Sales.Amount".
                                var columnIdParts = new[] { measureObject.ParentDatabase?.Name, measureObject.ParentCube?.Name, measureObject.Name }.Where(part => !string.IsNullOrEmpty(part)).ToArray();
                                var columnId = string.Join(".", columnIdParts);

                                cubeColumnRowsCache.TryGetValue(columnId, out ColumnRowSummary cubeColumn);

                                if (cubeColumn != null)
                                {
                                    // Groups the matched pairs by source table so that each table
                                    // gets exactly one inflow row.
                                    if (!sourceTableAndMetadataColumns.TryGetValue(sourceTable, out List<(ColumnObject, ColumnRowSummary)> metadataColumns))
                                    {
                                        metadataColumns = [];
                                        sourceTableAndMetadataColumns[sourceTable] = metadataColumns;
                                    }

                                    metadataColumns.Add((column, cubeColumn));
                                }
                            }
                        }
                    }
                }

                foreach (var sourceTable in sourceTableAndMetadataColumns)
                {
                    var inDataFlow = new DataFlowRow(dataProcess, new Brivitro.Model.Data.DataLineage.SynchronizationDataFlowObject(sourceTable.Key, inDirection)) { LineageSource = dataProcess.LineageSource };
                    dataProcess.InflowRows.Add(inDataFlow);

                    // Pairs for which the helper returns null add no column flow. The query is
                    // evaluated by AddRange below.
                    var sourceColumns = sourceTable
                        .Value
                        .Select(pair => SsasMultidimensionalLineageHelper.CreateDatLineageColumnRowFlow(dataProcess, inDataFlow, outDataFlow, pair.ColumnRowSummary, pair.Column))
                        .Where(flow => flow != null);

                    dataProcess.Columns.AddRange(sourceColumns);

                }
                // The process is added even when no measure matched, leaving it with only the cube
                // outflow.
                dataProcesses.Add(dataProcess);
            }
        }
    }
}
