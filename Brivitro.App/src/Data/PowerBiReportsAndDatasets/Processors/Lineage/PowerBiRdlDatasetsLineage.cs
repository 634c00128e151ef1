/*
 * Builds lineage from data sources to the datasets of paginated reports. Each selected dataset
 * object row is paired with every paginated-report dataset that has the same external id. The SQL
 * text of the paired dataset is parsed to find its tables. Each data source named by the dataset's
 * query is then resolved to a documented table, either as a Power BI dataset table when the
 * provider is PBIDATASET, or through its connection string and the documented databases. For each
 * data source a process row is emitted with one inflow (the source table) and one outflow (the
 * dataset), plus column-level rows matched by name.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using Brivitro.App.Helpers.DataLineage;
using Brivitro.App.Helpers.LinkedSources;
using static Brivitro.App.StaticData;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Model.Data.DataLineage;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using Brivitro.Shared.Enums;
using Parsers;
using Parsers.Domain.Statements;
using Parsers.Domain;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TableObject = Brivitro.Model.Data.Tables.Tables.TableObject;
using Query = Parsers.Domain.Statements.Query;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Lineage;
/// <summary>
/// Holds the paginated-report contents, the selected dataset rows and a database list loaded once;
/// GetDataSourcesToRdlDatasetsLineages is its only entry point.
/// </summary>
internal class PowerBiRdlDatasetsLineage
{
    private readonly IEnumerable<ObjectRow> datasetsObjectRows;
    private readonly List<ReportContents> rdlReportsContents;
    private readonly ISynchronizeParameters synchronizeParameters;
    private readonly DataLineageContext dataLineageContext;

    public PowerBiRdlDatasetsLineage(List<ReportContents> rdlReportsContents,
                                       IEnumerable<ObjectRow> datasetsObjectRows,
                                       ISynchronizeParameters synchronizeParameters)
    {
        this.rdlReportsContents = rdlReportsContents;
        this.datasetsObjectRows = datasetsObjectRows;
        this.synchronizeParameters = synchronizeParameters;

        // The database list is read once here and reused by GetTableId for every connection-string
        // lookup, rather than being reloaded for each data source.
        this.dataLineageContext = new DataLineageContext()
        {
            DatabasesList = App.StaticData.UnitOfWork.Database.GetData()
        };
    }

    /// <summary>
    /// Returns one process row for each matching data source of each matched dataset; pairs with no
    /// resolvable query still produce no rows.
    /// </summary>
    internal IEnumerable<DataProcessRow> GetDataSourcesToRdlDatasetsLineages(CancellationToken cancellationToken)
    {
        ConcurrentBag<DataProcessRow> dataProcessRows = new();

        // Cross-matches selected datasets with every dataset of every paginated report; for
        // example, one selected dataset whose external id appears in two reports yields two pairs
        // and so two passes through AddRdlDatasetProcess.
        var matchedPairs = datasetsObjectRows.SelectMany(datasetObject =>
            rdlReportsContents.SelectMany(rdlReport =>
                rdlReport.DataSets
                    .Where(dataset => dataset.MyExternalId.Equals(datasetObject.ExternalId))
                    .Select(dataset => new Tuple<DataSet, ObjectRow>(dataset, datasetObject))
            )
        );

        // Pairs are handled one after another, and a cancellation request makes each remaining
        // call return at once.
        foreach (var matchedPair in matchedPairs)
        {
            AddRdlDatasetProcess(matchedPair, dataProcessRows, cancellationToken);
        }

        return dataProcessRows;
    }

    /// <summary>
    /// Adds at most one process row for each data source the dataset's query names, and reports
    /// progress once per row added.
    /// </summary>
    private void AddRdlDatasetProcess(Tuple<DataSet, ObjectRow> matchedPair, ConcurrentBag<DataProcessRow> dataProcessRows, CancellationToken cancellationToken)
    {
        if (cancellationToken.IsCancellationRequested)
        {
            return;
        }
        // A pair with either side missing, or no report contents at all, adds nothing.
        if (matchedPair?.Item1 == null || matchedPair?.Item2 == null || rdlReportsContents == null)
        {
            return;
        }
        // Data sources are searched only in the paginated reports that own the dataset.
        var dataSources = rdlReportsContents
            .Where(rdlReport => rdlReport?.DataSources != null && rdlReport.DataSets != null && rdlReport.DataSets.Contains(matchedPair.Item1))
            .SelectMany(rdlReport => rdlReport.DataSources)
            .Where(datasource => string.Equals(matchedPair?.Item1?.Query?.DataSourceName, datasource?.Name));

        // Tables are keyed by the query's data source name, which is what FindSource matches
        // against later.
        var tables = ExtractTables(matchedPair.Item1);

        if (tables is null)
        {
            return;
        }

        // When the query's data source name matches no data source in the owning reports, the loop
        // does not run and the dataset gets no lineage.
        foreach (DataSource dataSource in dataSources)
        {
            // The resolved table may be null; the process row is still added, but with no inflow,
            // outflow or column rows, because GetDataLineageColumnsFlowRows returns an empty list
            // in that case.
            var sourceDatabase = DetermineSourceDatabase(dataSource, tables, matchedPair.Item2);
            DataProcessRow datasetDataProcess = new(new SynchronizationDataProcessObject(matchedPair.Item2, "Default process"))
            {
                LineageSource = LineageSourceEnum.LineageSource.PowerBi
            };

            List<DataLineageColumnsFlowRow> columnsData = GetDataLineageColumnsFlowRows(sourceDatabase, matchedPair.Item2, datasetDataProcess); ;
            datasetDataProcess.Columns.AddRange(columnsData);
            dataProcessRows.Add(datasetDataProcess);
            // Progress advances by exactly one lineage row for each process row added to the bag.
            synchronizeParameters?.ImportProgressManager?.UpdateRowObjects(Brivitro.Import.Interfaces.ImportProgressTaskEnum.ImportProgressTask.Lineage, 1);
        }
    }

    /// <summary>
    /// Picks the lookup by provider: Power BI dataset sources are found by name inside the
    /// dataset's own database, and all other sources through the parsed query tables and the
    /// connection string.
    /// </summary>
    private TableObject DetermineSourceDatabase(DataSource datasource, Dictionary<string, Table> tables, ObjectRow matchedValue)
    {
        if (IsPbiDataset(datasource?.ConnectionProperties?.DataProvider))
        {
            return FindSourceDataset(datasource, matchedValue);
        }

        return FindSource(tables, datasource);
    }

    private bool IsPbiDataset(string dataProvider)
    {
        // The comparison is ordinal and case-sensitive, so a provider spelled in any other case
        // falls through to FindSource.
        return !string.IsNullOrEmpty(dataProvider) && dataProvider.Equals("PBIDATASET", StringComparison.Ordinal);
    }

    /// <summary>
    /// Attaches one inflow flow row for the source table and one outflow flow row for the dataset
    /// to the process, then links their columns; returns an empty list and attaches nothing when
    /// any input is null.
    /// </summary>
    private List<DataLineageColumnsFlowRow> GetDataLineageColumnsFlowRows(TableObject sourceDatabase, ObjectRow dataset, DataProcessRow datasetDataProcess)
    {
        List<DataLineageColumnsFlowRow> dataLineageColumnsFlowRows = new();
        if (sourceDatabase == null || datasetDataProcess == null || dataset == null)
        {
            return dataLineageColumnsFlowRows;
        }

        using (var unitOfWork = ConcurrentUnitOfWorkFactory.Create())
        {
            // Both column lists are loaded in one unit of work: the dataset's by its object id and
            // the source's by the resolved table id.
            var columnsDatasetTable = unitOfWork.Value.Column.GetDataByTable(dataset.ObjectId, true);
            var columnsDatasourceTable = unitOfWork.Value.Column.GetDataByTable(sourceDatabase.Id, true);

            DataFlowRow datasourceFlowRow = new(datasetDataProcess, new SynchronizationDataFlowObject(sourceDatabase, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
            {
                LineageSource = datasetDataProcess.LineageSource
            };
            // The flow rows are added to the process before column matching, because every column
            // row refers to them as InflowRow and OutflowRow.
            datasetDataProcess.InflowRows.Add(datasourceFlowRow);

            DataFlowRow datasetFlowRow = new(datasetDataProcess, new SynchronizationDataFlowObject(dataset, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)))
            {
                LineageSource = datasetDataProcess.LineageSource            };
            datasetDataProcess.OutflowRows.Add(datasetFlowRow);

            var columnsData = ProcessColumnDataForLineage(columnsDatasetTable, columnsDatasourceTable, datasetDataProcess, datasourceFlowRow, datasetFlowRow);

            dataLineageColumnsFlowRows.AddRange(columnsData);

            return dataLineageColumnsFlowRows;
        }
    }

    /// <summary>
    /// Pairs every dataset column with every source column and keeps the pairs whose names match
    /// after the source table's database name is removed from the dataset column name.
    /// </summary>
    private List<DataLineageColumnsFlowRow> ProcessColumnDataForLineage(List<Model.Data.Tables.Columns.ColumnObject> columnsDatasetTable, List<Model.Data.Tables.Columns.ColumnObject> columnsDatasourceTable, DataProcessRow datasetDataProcess, DataFlowRow inDataFlow, DataFlowRow outDataFlow)
    {
        List<DataLineageColumnsFlowRow> dataLineageColumnsFlowRows = new();
        if (columnsDatasetTable == null || columnsDatasourceTable == null || datasetDataProcess == null || inDataFlow == null || outDataFlow == null)
        {
            return dataLineageColumnsFlowRows;
        }

        // Each distinct source TableId is fetched from the store only once, so the nested loop
        // below works from this cache instead of querying for each column pair.
        Dictionary<int, Model.Data.Tables.Tables.TableObject> tablesByColumnTableIds = new();

        using var unitOfWork = ConcurrentUnitOfWorkFactory.Create();
        foreach (var column in columnsDatasourceTable)
        {
            if (column.TableId != null)
            {
                if (!tablesByColumnTableIds.ContainsKey((int)column.TableId))
                {
                    tablesByColumnTableIds[(int)column.TableId] = unitOfWork.Value.Table.GetDataById((int)column.TableId);
                }
            }
        }

        // Source columns without a TableId, or whose table has no DatabaseName, are never matched.
        foreach (var datasetColumn in columnsDatasetTable)
        {
            foreach (var datasourceColumn in columnsDatasourceTable)
            {
                if (datasourceColumn.TableId != null && tablesByColumnTableIds.ContainsKey((int)datasourceColumn.TableId))
                {
                    // find in name database parts
                    var datasourceTable = tablesByColumnTableIds[(int)datasourceColumn.TableId];
                    var partOfName = datasetColumn.Name;
                    if (datasourceTable?.DatabaseName != null)
                    {
                        // The Contains check is case-sensitive but the Replace is not, and spaces
                        // are removed only when the name contained the database name; for example,
                        // "Sales Amount" with database "Sales" becomes "Amount" and matches a
                        // source column named "Amount".
                        partOfName = datasetColumn.Name.Contains(datasourceTable.DatabaseName) ?
                            partOfName.Replace(datasourceTable.DatabaseName, "", StringComparison.CurrentCultureIgnoreCase).Replace(" ", "") :
                            partOfName;

                        // The final comparison is exact, so a dataset column that did not contain
                        // the database name must equal the source column name, spaces included.
                        if (partOfName.Equals(datasourceColumn.Name))
                        {
                            var columnLineage = new DataLineageColumnsFlowRow
                            {
                                RowState = Model.Enums.ManagingRowsEnum.ManagingRows.Unchanged,
                                InflowColumnName = datasourceColumn.Name,
                                OutflowColumnName = datasetColumn.Name,
                                ProcessRow = datasetDataProcess,
                                InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                Source = UserTypeEnum.UserType.Manual,
                                LineageSource = datasetDataProcess.LineageSource,
                                InflowRow = inDataFlow,
                                OutflowRow = outDataFlow,
                                InflowColumnId = datasourceColumn.ColumnId,
                                OutflowColumnId = datasetColumn.ColumnId
                            };
                            dataLineageColumnsFlowRows.Add(columnLineage);
                        }
                    }
                }
            }
        }

        return dataLineageColumnsFlowRows;
    }

    /// <summary>
    /// Returns the first documented table found for a parsed table registered under this data
    /// source's name, or null when none resolves.
    /// </summary>
    private TableObject FindSource(Dictionary<string, Table> tables, DataSource datasource)
    {
        using var unitOfWork = ConcurrentUnitOfWorkFactory.Create();
        foreach (var table in tables)
        {
            if (table.Key.Equals(datasource.Name))
            {
                // A data source without connection properties gives null details, which makes
                // GetTableId return null for that table.
                var connectionDetails = datasource.ConnectionProperties == null ? null : LinkedSourcesHelper.GetConnectionDetailsFromConnectionString(datasource.ConnectionProperties.ConnectString);
                int? tableId = GetTableId(connectionDetails, table.Value);
                if (tableId != null)
                {
                    return unitOfWork.Value.Table.GetObjectsByIDs(new List<int>() { (int)tableId }).FirstOrDefault();
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Looks the table up inside the dataset's own database and schema, using the data source name
    /// as the table name; returns null when the dataset has no database id or the source has no
    /// name.
    /// </summary>
    private TableObject FindSourceDataset(DataSource datasource, ObjectRow dataset)
    {
        if (dataset?.DatabaseId == null || String.IsNullOrEmpty(datasource?.Name))
        {
            return null;
        }

        using var uow = ConcurrentUnitOfWorkFactory.Create();
        return uow.Value.Table.GetDataByName(dataset.DatabaseId.Value, dataset.Schema, datasource.Name);
    }

    /// <summary>
    /// Returns an empty dictionary when the dataset has no query, command text or data source name,
    /// when no Query statement is parsed, or when parsing throws; only the first parsed Query
    /// statement is used.
    /// </summary>
    private Dictionary<string, Table> ExtractTables(DataSet dataSet)
    {
        var result = new Dictionary<string, Table>();

        // Starts as the Null writer; a real writer is taken only when a query exists, and the
        // finally block hands it back on every exit from the try.
        var logWriter = LineageLoggerManager.TextWriterWrapper.Null;
        if (dataSet.Query != null)
        {
            try
            {
                logWriter = LineageLoggerManager.GetLogWriter();

                if (dataSet?.Query?.CommandText is null || dataSet?.Query?.DataSourceName is null)
                {
                    return result;
                }
                logWriter.Writer.WriteLine("Parsing Power Bi dataset from paginated report [" + dataSet.Name + "]");
                var parsedStatements = SQLParserHelper.TimedParse(new SqlInterpreter(dataSet.Query.CommandText), false);
                logWriter.Writer.WriteLine("Finished Power Bi dataset from paginated report [" + dataSet.Name + "]");

                if (parsedStatements is not null && parsedStatements.Count >= 1)
                {
                    var query = parsedStatements.OfType<Query>().FirstOrDefault();
                    if (query is null)
                    {
                        return result;
                    }

                    // Every table in the query is registered under the single data source name of
                    // the dataset's query.
                    foreach (Table parsedTable in query.Tables)
                    {
                        result.Add(dataSet.Query.DataSourceName, parsedTable);
                    }
                }

                return result;
            }
            catch
            {
                return result;
            }
            finally
            {
                LineageLoggerManager.StopUsingLogWriter(logWriter);
            }
        }

        return result;
    }

    /// <summary>
    /// Resolves a table id from the documentation that matches the connection details, using the
    /// first matching documentation id with the parsed schema and name; returns null without
    /// connection details or a table name.
    /// </summary>
    private int? GetTableId(ConnectionDetails connectionDetails, Table table)
    {
        if (connectionDetails is null || table?.Identifier?.Name is null)
        {
            return null;
        }

        var docsIds = PowerBiLineagesHelper.GetDocumentationsIds(dataLineageContext.DatabasesList, connectionDetails);

        return App.StaticData.UnitOfWork.Table.GetObjectIdByName(docsIds.FirstOrDefault(), table.Identifier?.Schema, table.Identifier?.Name, SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table));
    }
}
