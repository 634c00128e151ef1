/*
 * Builds SSAS data-lineage process rows for multidimensional data sources. GetDataSourceLineage
 * runs AddDataSourceProcess once per data source, either in parallel or sequentially depending on
 * configuration, and collects the rows in a ConcurrentBag so that threads can add without locking.
 * For each source, stored processes whose names match dataset.table are renamed, and a new process
 * row is created. The source's table is then found among the linked source's tables, either
 * directly or through the tables named in a named query's SQL. Inflow and outflow rows and
 * column-level flows are attached, and progress is reported once for each finished source.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.SsasMultidimensional.Helpers;
using Brivitro.App.Helpers.LinkedSources;
using static Brivitro.App.StaticData;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using static Brivitro.Import.Interfaces.ImportProgressTaskEnum;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using Microsoft.AnalysisServices;
using Parsers;
using Parsers.Domain;
using Parsers.Domain.Statements;
using global::Brivitro.Import.Interfaces.Tracking;
using global::Brivitro.Import.Models;

namespace Brivitro.App.Data.SsasMultidimensional.Processors;

public class DatasourcesLineageProcessor
{
    public DatasourcesLineageProcessor()
    {
    }

    /// <summary>
    /// Returns an empty list if any of the first three arguments is null; progressManager may be
    /// null. The bag, and parallel execution, mean the result order does not follow the input
    /// order.
    /// </summary>
    public List<DataProcessRow> GetDataSourceLineage(Dictionary<ObjectRow, Dictionary<DataSourceView, DataTable>> datasources,
        List<DocumentationObject> databasesList, IEnumerable<ColumnRowSummary> columnRowsFromDB, IImportProgressManager progressManager)
    {
        ConcurrentBag<DataProcessRow> dataProcesses = new();

        if (datasources == null || databasesList == null || columnRowsFromDB == null) return dataProcesses.ToList();

        // A configuration switch forces the sequential loop. Otherwise the threading helper sets
        // how many sources run at once.
        if (!ConfigHelper.BlockParallelDataLineageImport())
        {
            var options = new ParallelOptions
            {
                MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism()
            };

            Parallel.ForEach(datasources, options, (datasource) =>
            {
                AddDataSourceProcess(datasource, dataProcesses, columnRowsFromDB, progressManager);
            });
        }
        else
        {
            foreach (KeyValuePair<ObjectRow, Dictionary<DataSourceView, DataTable>> datasource in datasources)
            {
                AddDataSourceProcess(datasource, dataProcesses, columnRowsFromDB, progressManager);
            }
        }

        return dataProcesses.ToList();
    }

    /// <summary>
    /// Each call creates its own owned unit of work, which is disposed when the method exits, so
    /// parallel calls do not share one.
    /// </summary>
    private void AddDataSourceProcess(KeyValuePair<ObjectRow, Dictionary<DataSourceView, DataTable>> datasource,
        ConcurrentBag<DataProcessRow> dataProcesses, IEnumerable<ColumnRowSummary> columnRowsFromDB, IImportProgressManager progressManager)
    {
        var datasourceMulti = datasource.Key;
        var dictSources = datasource.Value;

        using Owned<IConcurrentUnitOfWork> unit = App.StaticData.ConcurrentUnitOfWorkFactory.Create();
        List<DataProcessRow> processesFromDB = unit.Value
            .DataProcess
            .GetProcessesByProcessorId(datasourceMulti.ObjectId, datasourceMulti.Type)
            .ToList();

        if (processesFromDB != null)
        {
            foreach (var processFromDB in processesFromDB)
            {
                foreach (var dictSource in dictSources)
                {
                    var dataSource = dictSource.Value;

                    if (dataSource?.DataSet != null)
                    {
                        // For example, dataset DSV and table dbo_Sales give DSV.dbo_Sales. A
                        // stored process with exactly that name is renamed in the store to the
                        // helper's table name; the in-memory list is not updated.
                        string dataSetNamePlusTable = dataSource.DataSet.DataSetName + "." + dataSource.TableName;
                        if (string.Equals(processFromDB.Name, dataSetNamePlusTable))
                        {
                            string tableName = SsasMultidimensionalHelper.GetTableName(dataSource);
                            if (!string.IsNullOrEmpty(tableName))
                            {
                                unit.Value.DataProcess.UpdateProcessName(processFromDB.Id, tableName);
                            }
                        }
                    }
                }
            }
        }

        // The row is created before the table lookup. If the linked source has no tables, or the
        // first data table has no name, the method returns early: the row is discarded and no
        // progress is reported.
        DataProcessRow datasourceDataProcessRow =
            SsasMultidimensionalLineageHelper.CreateDataProcessRow(datasourceMulti, LineageSourceEnum.LineageSource.SSAS);

        List<TableObject> datasourcesTables =
            LinkedSourcesHelper.GetTablesForLinkedSourceId(datasourceMulti.LinkedSourceId);
        if (datasourcesTables.IsNullOrEmpty())
        {
            return;
        }

        // Only the first entry of the dictionary drives the lineage. On an empty dictionary the
        // default pair has a null Value, which the next check catches.
        DataTable dataTable = dictSources.FirstOrDefault().Value;
        if (string.IsNullOrEmpty(dataTable?.TableName)) return;
        TableObject table = SsasMultidimensionalLineageHelper.FindTableOrView(datasourcesTables, dataTable.TableName);

        // When no table or view matches the data table's name, the data table is treated as a
        // named query and its SQL is searched for source tables.
        if (table == null)
        {
            ProcessNamedQueryLineage(dataTable, datasourcesTables, datasourceMulti,
                datasourceDataProcessRow, columnRowsFromDB);
        }
        else
        {
            ProcessFlows(datasourceDataProcessRow, table, datasourceMulti, columnRowsFromDB, dataTable);
        }

        // The row is added even when no flows were attached, for example when a named query
        // matched none of the linked tables.
        dataProcesses.Add(datasourceDataProcessRow);
        if (progressManager == null) return;
        progressManager.UpdateRowObjects(ImportProgressTask.Lineage, 1);
    }

    private void ProcessNamedQueryLineage(DataTable dataTable, List<TableObject> datasourcesTables,
        ObjectRow synchronizeDatasourceTable, DataProcessRow datasourceDataProcessRow,
        IEnumerable<ColumnRowSummary> columnRowsFromDB)
    {
        if (dataTable == null || datasourcesTables == null || synchronizeDatasourceTable == null ||
            datasourceDataProcessRow == null || columnRowsFromDB == null) return;

        // Only data tables that carry a QueryDefinition extended property can yield lineage here;
        // any other data table adds no flows.
        if (dataTable.ExtendedProperties.Contains(@"QueryDefinition"))
        {
            List<string> tableNames = new();

            var queryString = dataTable.ExtendedProperties["QueryDefinition"] as string;
            if (string.IsNullOrEmpty(queryString)) return;
            // Starting from the null wrapper means the finally block always has a writer to
            // release, even if GetLogWriter throws.
            LineageLoggerManager.TextWriterWrapper logWriter = LineageLoggerManager.TextWriterWrapper.Null;
            try
            {
                logWriter = LineageLoggerManager.GetLogWriter();
                logWriter.Writer.WriteLine("Parsing SSAS Multidimensional datasource [" + dataTable.TableName +
                                           "] Query Definition]");
                List<IStatement> statements = SQLParserHelper.TimedParse(new SqlInterpreter(
                    queryString,
                    logWriter.Writer
                ), false);
                logWriter.Writer.WriteLine("Finished parsing SSAS Multidimensional datasource [" + dataTable.TableName +
                                           "] Query Definition]");

                // Only the first statement is examined. If it is not a Query, the return still
                // runs the finally block and leaves without adding any flows.
                if (statements != null && statements.Count >= 1)
                {
                    if (statements[0] is not Query query) return;

                    foreach (Table table in query.Tables)
                    {
                        tableNames.Add(table.Identifier?.Name);
                    }
                }
            }
            catch
            {
                // ignored
            }
            finally
            {
                LineageLoggerManager.StopUsingLogWriter(logWriter);
            }

            // Each referenced table that matches adds its own inflow and outflow pair to the same
            // process row, so a query joining two linked tables produces two inflows.
            foreach (var tableName in tableNames)
            {
                TableObject table =
                    SsasMultidimensionalLineageHelper.FindTableOrView(datasourcesTables, tableName);
                if (table != null)
                {
                    ProcessFlows(datasourceDataProcessRow, table, synchronizeDatasourceTable, columnRowsFromDB,
                        dataTable);
                }
            }
        }
    }

    /// <summary>
    /// Links a relational table into the process: an inflow from the table, and an outflow to the
    /// SSAS data source object. Both copy the process row's lineage source, and column flows are
    /// then built against them.
    /// </summary>
    private void ProcessFlows(DataProcessRow datasourceDataProcessRow,
                                                TableObject datasourceTableObject,
                                                ObjectRow synchronizeDatasourceTable,
                                                IEnumerable<ColumnRowSummary> columnRowsFromDB,
                                                DataTable dataTable)
    {
        if (datasourceTableObject == null) return;

        DataFlowRow dataFlowIn = new DataFlowRow(datasourceDataProcessRow, new SynchronizationDataFlowObject(datasourceTableObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow))) { LineageSource = datasourceDataProcessRow.LineageSource };
        datasourceDataProcessRow.InflowRows.Add(dataFlowIn);
        DataFlowRow dataFlowOut = new DataFlowRow(datasourceDataProcessRow, new SynchronizationDataFlowObject(synchronizeDatasourceTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow))) { LineageSource = datasourceDataProcessRow.LineageSource };
        datasourceDataProcessRow.OutflowRows.Add(dataFlowOut);

        // The table's columns are read through the application-wide unit of work, not the owned
        // one created in AddDataSourceProcess.
        List<ColumnObject> columnsDatasourceTable = Brivitro.App.StaticData.UnitOfWork.Column.GetDataByTable(datasourceTableObject.Id, true);
        var columns = ProcessColumnData(columnRowsFromDB, dataTable, columnsDatasourceTable, datasourceDataProcessRow, dataFlowIn, dataFlowOut);
        if (columns == null) return;

        datasourceDataProcessRow.Columns.AddRange(columns);
    }

    /// <summary>
    /// Pairs each column of the data table with an SSAS column summary and a relational column.
    /// Columns that are missing on either side are skipped, and any null argument gives an empty
    /// result.
    /// </summary>
    private IEnumerable<DataLineageColumnsFlowRow> ProcessColumnData(IEnumerable<ColumnRowSummary> columnRows,
        DataTable databaseTable, List<ColumnObject> columnsDatasourceTable, DataProcessRow dataProcess,
        DataFlowRow inDataFlow, DataFlowRow outDataFlow)
    {
        List<DataLineageColumnsFlowRow> columnFlows = new();
        if (columnRows == null || databaseTable?.Columns == null || columnsDatasourceTable == null ||
            dataProcess == null || inDataFlow == null || outDataFlow == null) return columnFlows;

        foreach (
            DataColumn databaseColumn in
            databaseTable.Columns)
        {
            if (string.IsNullOrEmpty(databaseColumn?.ColumnName)) continue;
            if (string.IsNullOrEmpty(databaseColumn.Table?.TableName)) continue;
            // The summary must have a Table parent type, an exactly equal name and an ExternalId
            // of table.column. For example, column Amount in dbo_Sales needs Name Amount and
            // ExternalId dbo_Sales.Amount.
            ColumnRowSummary columnMulti = columnRows
                .Where(t => t.ParentObjectType.GetValueOrDefault() == SharedObjectTypeEnum.ObjectType.Table).ToList().FirstOrDefault(cr =>
                cr.ExternalId != null && cr.Name != null && cr.Name.Equals(databaseColumn.ColumnName) &&
                cr.ExternalId.Equals((databaseColumn?.Table?.TableName + "." + databaseColumn.ColumnName)));

            // The relational column is matched by an exact, case-sensitive name comparison with
            // the data table column.
            ColumnObject columnDatasource =
                columnsDatasourceTable.FirstOrDefault(cd => !string.IsNullOrEmpty(cd.Name) && cd.Name.Equals(databaseColumn.ColumnName));
            if (columnMulti == null || columnDatasource == null) continue;

            var row = SsasMultidimensionalLineageHelper.CreateDatLineageColumnRowFlow(dataProcess, inDataFlow,
                outDataFlow, columnMulti, columnDatasource);
            if (row != null)
            {
                columnFlows.Add(row);
            }
        }

        return columnFlows;
    }
}
