/*
 * Builds data lineage process rows for SSAS multidimensional dimensions. Each dimension gets one
 * DataProcessRow. Every source table whose ExternalId is among the dimension's column source names
 * becomes an inflow, and the dimension itself becomes the matching outflow. Column-level flows
 * then pair dimension attributes bound to source columns with stored column records. Dimensions
 * run in parallel unless configuration blocks it. Each worker opens its own unit of work and adds
 * to a shared ConcurrentBag, while the column summaries loaded once up front are only read.
 */
using System.Collections.Concurrent;
using Autofac.Features.OwnedInstances;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.SsasMultidimensional.Helpers;
using Brivitro.App.Columns.Providers;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Tables;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Enums;
using Brivitro.Helpers.Threading;
using Brivitro.Shared.Enums;
using Microsoft.AnalysisServices;
using Brivitro.App.Tools;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.Data.SsasMultidimensional.Processors;
public class DimensionsLineageProcessor
{
    /// <summary>
    /// These direction strings tag each SynchronizationDataFlowObject: inflow for a source table,
    /// outflow for the dimension.
    /// </summary>
    public static readonly string inDirection = FlowDirectionEnum.Direction.Inflow.ToString();
    public static readonly string outDirection = FlowDirectionEnum.Direction.Outflow.ToString();

    private readonly ISynchronizeParameters synchronizeParameters;

    public DimensionsLineageProcessor(ISynchronizeParameters synchronizeParameters)
    {
        this.synchronizeParameters = synchronizeParameters;
    }

    /// <summary>
    /// Returns an empty list if either input is null. With the parallel path, the order of the
    /// returned rows does not follow the dictionary order.
    /// </summary>
    public List<DataProcessRow> GetDimensionLineage(Dictionary<ObjectRow, Dimension> dimensions,
        List<TableWithSchemaByDatabaseObject> sourceObjects, IImportProgressManager progressManager)
    {
        // A concurrent collection, because parallel workers add to it at the same time.
        ConcurrentBag<DataProcessRow> dataProcesses = new ConcurrentBag<DataProcessRow>();
        if (dimensions == null || sourceObjects == null)
        {
            return dataProcesses.ToList();
        }

        // Column summaries for the whole import database are fetched once and shared by every
        // dimension. ProcessColumnData later matches attributes against them by column and table
        // name.
        var dimColumnRows = App.StaticData.UnitOfWork.Column.GetColumnsForLineageByDatabaseId(synchronizeParameters.ImportDatabaseRow.Id!.Value, null);
        if (!ConfigHelper.BlockParallelDataLineageImport())
        {
            ParallelOptions options = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
            Parallel.ForEach(dimensions, options, dimension =>
            {
                AddDimensionProcess(dimension, dataProcesses, sourceObjects, dimColumnRows, progressManager);
            });
        }
        else
        {
            // The sequential path does the same per-dimension work, one dimension at a time.
            foreach (var dimension in dimensions)
            {
                AddDimensionProcess(dimension, dataProcesses, sourceObjects, dimColumnRows, progressManager);
            }
        }

        return dataProcesses.ToList();
    }

    private void AddDimensionProcess(KeyValuePair<ObjectRow, Dimension> dimension, ConcurrentBag<DataProcessRow> dataProcesses,
        List<TableWithSchemaByDatabaseObject> sourceObjects, IEnumerable<ColumnRowSummary> dimColumnRows,
        IImportProgressManager progressManager)
    {
        var dimensionObject = dimension.Key;
        var dimensionInfo = dimension.Value;
        // Each dimension gets its own unit of work, disposed when the dimension is done, so
        // concurrent workers do not share one instance for their queries.
        using (var ownedUnitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create())
        {
            var dimensionColumn = new ColumnDataProvider(ownedUnitOfWork.Value)
                .GetTableColumnsWithDataLinks(dimensionObject,
                    dimensionObject.ObjectId, false, false);
            DataProcessRow dataFlow = SsasMultidimensionalLineageHelper.CreateDataProcessRow(dimensionObject, LineageSourceEnum.LineageSource.SsasMultidimensionalDatabase);
            // If either lookup yields null, the dimension adds nothing and is not counted in
            // progress.
            if (dimensionColumn == null || dataFlow == null || sourceObjects == null)
            {
                return;
            }

            HashSet<string> columnSources = SsasMultidimensionalLineageHelper.GetColumnSourcesNames(dimensionInfo);

            // Each matching source adds its own inflow and outflow pair. A dimension fed by two
            // tables ends with two inflow rows and two outflow rows, and both outflows point at
            // the dimension.
            foreach (var sourceObject in sourceObjects.Where(so => columnSources.Contains(so.ExternalId)).ToList())
            {
                var inFlowObject = new SynchronizationDataFlowObject(sourceObject, inDirection);
                var inDataFlow = new DataFlowRow(dataFlow, inFlowObject) { LineageSource = dataFlow.LineageSource };
                dataFlow.InflowRows.Add(inDataFlow);
                var outFlowObject = new SynchronizationDataFlowObject(dimensionObject, outDirection);
                var outDataFlow = new DataFlowRow(dataFlow, outFlowObject) { LineageSource = dataFlow.LineageSource };
                dataFlow.OutflowRows.Add(outDataFlow);
                // The source table's stored columns are what ProcessColumnData matches binding
                // column IDs against.
                List<ColumnObject> columnsDatasourceTable =
                    ownedUnitOfWork.Value.Column.GetDataByTable(sourceObject.Id, true);
                var columnsDataFlows = ProcessColumnData(dimColumnRows,
                    dimensionInfo, columnsDatasourceTable, dataFlow, inDataFlow, outDataFlow);
                if (columnsDataFlows != null)
                {
                    dataFlow.Columns.AddRange(columnsDataFlows);
                }
            }
            // The row is added even when no source table matched, leaving its inflows, outflows
            // and columns empty.
            dataProcesses.Add(dataFlow);
            // Progress advances by one for each dimension that gets this far.
            progressManager?.UpdateRowObjects(Brivitro.Import.Interfaces.ImportProgressTaskEnum.ImportProgressTask.LineageRelationImport, 1);
        }
    }

    /// <summary>
    /// Returns one column flow per attribute that resolves on both sides. It returns an empty list
    /// if any input or the attribute collection is null.
    /// </summary>
    private List<DataLineageColumnsFlowRow> ProcessColumnData(IEnumerable<ColumnRowSummary> columnRows,
        Dimension databaseTable, List<ColumnObject> columnsDatasourceTable, DataProcessRow dataProcess,
        DataFlowRow inDataFlow, DataFlowRow outDataFlow)
    {
        List<DataLineageColumnsFlowRow> columnsFlowRows = new List<DataLineageColumnsFlowRow>();
        if (columnRows == null || databaseTable?.Attributes == null || columnsDatasourceTable == null
            || dataProcess == null || inDataFlow == null || outDataFlow == null)
        {
            return columnsFlowRows;
        }

        foreach (ModelComponent modelComponent in databaseTable.Attributes)
        {
            // Only DimensionAttribute items whose NameColumn has a source go on. Other components
            // are skipped.
            if (modelComponent is not Microsoft.AnalysisServices.DimensionAttribute { NameColumn.Source: not null } column)
            {
                continue;
            }

            if (string.IsNullOrEmpty(column.Name) || string.IsNullOrEmpty(column.Parent?.Name))
            {
                continue;
            }
            // Only a column binding with a ColumnID can be traced to a source column. Other
            // binding kinds are skipped.
            if (column.NameColumn.Source is not ColumnBinding { ColumnID: not null } columnBinding)
            {
                continue;
            }

            var sourceColumnName = columnBinding.ColumnID;
            // The attribute name and its parent dimension name must equal a summary's Name and
            // TableName. The comparison is case-sensitive, and the first match wins if there are
            // duplicates.
            var columnRow = columnRows.FirstOrDefault(cr =>
                !string.IsNullOrEmpty(cr.Name) && !string.IsNullOrEmpty(cr.TableName)
                                               && cr.Name.Equals(column.Name) && cr.TableName.Equals(column.Parent?.Name));
            // The binding's ColumnID is compared with the stored source column names,
            // case-sensitively.
            var columnDatasource = columnsDatasourceTable.FirstOrDefault(cd =>
                !string.IsNullOrEmpty(cd.Name) && cd.Name.Equals(sourceColumnName));
            // Both the dimension-side and the source-side column are needed for a flow. Without
            // either, the attribute is dropped.
            if (columnRow == null || columnDatasource == null)
            {
                continue;
            }

            DataLineageColumnsFlowRow cFlow = SsasMultidimensionalLineageHelper.CreateDatLineageColumnRowFlow(dataProcess,
                inDataFlow, outDataFlow, columnRow, columnDatasource);
            if (cFlow != null)
            {
                columnsFlowRows.Add(cFlow);
            }
        }
        return columnsFlowRows;
    }
}
