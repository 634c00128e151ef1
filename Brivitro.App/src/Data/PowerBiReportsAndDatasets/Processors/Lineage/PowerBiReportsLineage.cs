/*
 * Builds Power BI dataset-to-report data lineage. For each report row it finds the dataset the
 * report reads from and creates one process row. It then attaches inflow flows (dataset tables),
 * outflow flows (the report) and column-to-column mappings. GetDatasetToReportLineages is the
 * entry point: it runs AddReportProcess for each report, in parallel unless configuration blocks
 * it, and collects the results in a concurrent bag. AddReportProcess takes one of two paths. If
 * the dataset metadata has tables, report columns are matched against stored VirtualPowerBiDataset
 * tables; otherwise the Power BI API is queried for Analysis Services data sources. The helper
 * methods each open their own unit of work, and the dataset table lists are cached in instance
 * fields once loaded.
 */
using Autofac;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.PowerBi;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Models;
using static Brivitro.App.StaticData;
using Brivitro.App.Tools;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Log.Error;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Enums;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;
using Brivitro.Shared.Enums;
using Microsoft.PowerBI.Api;
using Microsoft.PowerBI.Api.Models;
using Microsoft.Rest;
using System.Collections.Concurrent;
using System.Data;
using System.Reflection;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Lineage;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Lineage;
internal class PowerBiReportsLineage
{
    /// <summary>
    /// Reports from the Power BI API, matched to report object rows by comparing the report Id as a
    /// string with the row's ExternalId.
    /// </summary>
    private readonly List<Report> reports;
    /// <summary>
    /// All VirtualPowerBiDataset tables, loaded by the first report that takes the
    /// import/DirectQuery path and reused for later reports handled by this instance.
    /// </summary>
    private IEnumerable<TableObject> datasetTables;
    /// <summary>
    /// Deferred Where over the cached tables, keeping those whose DatabaseId equals the import
    /// database id; assigned once, while it is still empty.
    /// </summary>
    private IEnumerable<TableObject> datasetTablesFromThisWorkspace;
    /// <summary>
    /// Report rows to process; if null, GetDatasetToReportLineages returns an empty sequence.
    /// </summary>
    private readonly IEnumerable<ObjectRow> reportsObjectRows;
    /// <summary>
    /// Dataset table rows; on the live-connection path a row qualifies when its ExternalId equals
    /// "datasetExternalId.datasetName.tableName".
    /// </summary>
    private readonly IEnumerable<ObjectRow> datasetsObjectRows;
    private readonly ISynchronizeParameters synchronizeParameters;
    private readonly SynchronizePowerBi synchronizePowerBi;

    public PowerBiReportsLineage(List<Report> reports, IEnumerable<ObjectRow> reportsObjectRows, IEnumerable<ObjectRow> datasetsObjectRows, SynchronizePowerBi synchronizePowerBi, ISynchronizeParameters synchronizeParameters)
    {
        this.reports = reports;
        this.reportsObjectRows = reportsObjectRows;
        this.datasetsObjectRows = datasetsObjectRows;
        this.synchronizeParameters = synchronizeParameters;
        this.synchronizePowerBi = synchronizePowerBi;
        // Starting empty makes the Any() checks in LineageForImportOrDirectQuerryConnection
        // trigger the first load.
        datasetTables = Array.Empty<TableObject>();
        datasetTablesFromThisWorkspace = Array.Empty<TableObject>();
    }

    /// <summary>
    /// Returns at most one DataProcessRow per report row, in no fixed order because results come
    /// from a ConcurrentBag. A report adds nothing when its dataset fails the checks or an
    /// HttpOperationException is thrown. Cancellation is checked only here, before any work starts.
    /// </summary>
    internal IEnumerable<DataProcessRow> GetDatasetToReportLineages(CancellationToken cancellationToken)
    {
        if (reportsObjectRows == null || datasetsObjectRows == null || cancellationToken.IsCancellationRequested)
        {
            return Enumerable.Empty<DataProcessRow>();
        }

        GuidValidator guidValidator = new();

        // A ConcurrentBag is used because AddReportProcess may add rows from several threads at
        // once.
        ConcurrentBag<DataProcessRow> dataProcessRows = new ConcurrentBag<DataProcessRow>();
        if (!ConfigHelper.BlockParallelDataLineageImport())
        {
            ParallelOptions parallelOptions = new()
            {
                MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism()
            };
            Parallel.ForEach(reportsObjectRows, parallelOptions, (Brivitro.Import.Models.ObjectRow reportObjectRow) =>
            {
                AddReportProcess(reportObjectRow, dataProcessRows);
            });
        }
        else
        {
            foreach (Brivitro.Import.Models.ObjectRow reportObjectRow in reportsObjectRows)
            {
                AddReportProcess(reportObjectRow, dataProcessRows);
            }
        }
        return dataProcessRows;
    }

    /// <summary>
    /// Builds the process for one report and adds it to the bag. A report with no matching API
    /// report still gets a process, only without flows. Progress advances by one for each process
    /// added.
    /// </summary>
    private void AddReportProcess(ObjectRow reportObjectRow, ConcurrentBag<DataProcessRow> dataProcessRows)
    {
        try
        {
            var dataProcess = new DataProcessRow(new SynchronizationDataProcessObject(reportObjectRow, "Default process"))
            {
                LineageSource = LineageSourceEnum.LineageSource.PowerBiImport
            };
            TableObject? sourceDatasetObjectRow = null;
            // Linear search per report; null when no API report has this ExternalId.
            var report = reports.Where(x => x.Id.ToString() == reportObjectRow.ExternalId).FirstOrDefault();
            // Each call creates and disposes its own unit of work, so parallel reports do not
            // share one.
            using var unitOfWorkOwned = App.StaticData.ConcurrentUnitOfWorkFactory.Create();
            var unitOfWork = unitOfWorkOwned.Value;
            if (reportObjectRow != null && report != null)
            {
                sourceDatasetObjectRow = GetSourceDatasetObjectByReport(report, unitOfWork);
                // Datasets without an ExternalId, file datasource tables, or datasets whose
                // ExternalId is not a GUID end processing here. No process is added and progress
                // is not advanced.
                if (sourceDatasetObjectRow?.ExternalId == null || sourceDatasetObjectRow.ObjectSubtype == SharedObjectSubtypeEnum.ObjectSubtype.DatasourceTableFile || !GuidValidator.IsGuid(sourceDatasetObjectRow.ExternalId))
                {
                    return;
                }
                var datasetMetadata = synchronizePowerBi.powerBiDatasetMetadataService.GetDatasetMetadata(sourceDatasetObjectRow.ExternalId, sourceDatasetObjectRow.Name);
                // Missing metadata, or metadata without tables, routes the report to the
                // live-connection path, which uses the report's own columns.
                if (datasetMetadata is null || datasetMetadata.Tables.IsNullOrEmpty())
                {
                    var columnsReport = unitOfWork.Column.GetDataByReport(reportObjectRow.ObjectId);
                    LineageForLiveConnection(report, reportObjectRow, columnsReport, sourceDatasetObjectRow, dataProcess);
                }
                else
                {
                    LineageForImportOrDirectQuerryConnection(reportObjectRow, sourceDatasetObjectRow, dataProcess);
                }
            }
            dataProcessRows.Add(dataProcess);
            synchronizeParameters?.ImportProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.Lineages, 1);
        }
        catch (HttpOperationException ex)
        {
            // Every HttpOperationException is written to the execution log. Only those whose
            // message is not the NotFound one are also recorded in reportsWithLineageErrors.
            if (!ex.Message.Equals("Operation returned an invalid status code 'NotFound'"))
            {
                PowerBiLineagesProcessor.reportsWithLineageErrors.Add(reportObjectRow.ExternalId);
            }
            // 404 means no lineages, nothing to import
            ErrorLog.WriteExecutionLog($"Couldn't download data lineage for report: {reportObjectRow.ExternalId}{Environment.NewLine}Method: {MethodBase.GetCurrentMethod().Name}{Environment.NewLine}Exception: {ex.Message}");
        }
    }

    /// <summary>
    /// Handles reports whose dataset connects live to Analysis Services. It reads the dataset's
    /// data sources from the API, finds stored tables for each server/database pair, and links
    /// matching dataset rows to the report through column name matches.
    /// </summary>
    private void LineageForLiveConnection(Report report, Brivitro.Import.Models.ObjectRow reportObject, List<ColumnObject> columnsReport, TableObject sourceDatasetObjectRow, DataProcessRow dataProcess)
    {
        var listDatasetRows = new List<DataFlowRow>();
        if (reportObject == null || dataProcess == null) return;
        try
        {
            using var powerBiClient = PowerBiHelper.GetPowerBIClient(synchronizeParameters);
            // A null dataset skips the GetDatasources call, and a null result ends the method
            // without adding flows.
            var dataset = powerBiClient.Datasets.GetDataset(report.DatasetId);
            var datasource = dataset is not null ? powerBiClient.Datasets.GetDatasources(dataset.Id) : null;
            if (datasource is null) return;

            using var unitOfWorkOwned = App.StaticData.ConcurrentUnitOfWorkFactory.Create();
            var unitOfWork = unitOfWorkOwned.Value;
            // Table names are the part of each visual field id before the first dot; for example,
            // "Sales.Amount" gives "Sales".
            var currentReportTableNames = unitOfWork.Report.GetReportsVisualFieldsSourceTableColumnExternalId(reportObject.ObjectId)
                .Select(x => x.Split('.').FirstOrDefault())
                .Where(x => x is not null)
                .ToHashSet();

            foreach (var datasourceRow in datasource.Value)
            {
                var connectionDetails = datasourceRow.ConnectionDetails;
                // Only AnalysisServices data sources with both a server and a database are
                // handled; other data source types add nothing.
                if (datasourceRow.DatasourceType.Equals("AnalysisServices", StringComparison.OrdinalIgnoreCase) &&
                   connectionDetails?.Server is not null &&
                   connectionDetails?.Database is not null)
                {
                    // look for tables using database host and name, get data lineage and migrate created lineage to outer database
                    var datasetTables = unitOfWork.Table.GetTablesByDatabaseHostAndName(connectionDetails.Server, connectionDetails.Database);
                    // SELECT relevant tables from data collected ObjectRows for data source destination tables
                    var searchModel = datasetsObjectRows
                        .Where(datasetRow => datasetTables.Any(table => $"{sourceDatasetObjectRow.ExternalId}.{sourceDatasetObjectRow.Name}.{table.Name}".Equals(datasetRow.ExternalId)));
                    var columnsSource = GetColumnsSourceTables(searchModel.ToList(), unitOfWork);
                    // The match is by substring, so a dataset row named "Model.Sales" passes for
                    // table name "Sales"; it would also pass for any other table name it contains.
                    var filteredList = searchModel.Where(x => currentReportTableNames.Any(tableName => x.Name.Contains(tableName)));

                    List<DataLineageColumnsFlowRow> dataLineageColumnsFlowsList = new();
                    foreach (var datasetObjectRow in filteredList)
                    {
                        // The inflow flow comes from the dataset row and the outflow flow goes to
                        // the report. Both are added only when at least one column matches, so
                        // tables without matches leave no flow rows.
                        var dataFlow = new DataFlowRow(dataProcess, new SynchronizationDataFlowObject(datasetObjectRow, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.Insert) { LineageSource = dataProcess.LineageSource };
                        var dataFlow2 = new DataFlowRow(dataProcess, new SynchronizationDataFlowObject(reportObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.Insert) { LineageSource = dataProcess.LineageSource };
                        var dataLineageColumnsFlows = GetDataLineageColumnsFlowsLiveConnection(columnsReport, datasetObjectRow.ObjectId, dataFlow, dataFlow2, dataProcess);
                        if(dataLineageColumnsFlows.Count > 0)
                        {
                            dataProcess.InflowRows.Add(dataFlow);
                            dataProcess.OutflowRows.Add(dataFlow2);
                            dataLineageColumnsFlowsList.AddRange(dataLineageColumnsFlows);
                        }
                    }
                    // Column mappings from all matching dataset rows of this data source are
                    // appended together after the loop.
                    dataProcess.Columns.AddRange(dataLineageColumnsFlowsList);
                }
            }
        }
        catch (HttpOperationException ex)
        {
        }
    }

    /// <summary>
    /// Maps each row to its columns, with one GetDataByTable query per row.
    /// </summary>
    private Dictionary<ObjectRow, List<ColumnObject>> GetColumnsSourceTables(List<ObjectRow> filteredList, IConcurrentUnitOfWork unitOfWork)
    {
        var columnsSource = new Dictionary<ObjectRow, List<ColumnObject>>();
        foreach (var filteredListItem in filteredList)
        {
            var currentDatasetColumns = unitOfWork.Column.GetDataByTable(filteredListItem.ObjectId, true);
            columnsSource[filteredListItem] = currentDatasetColumns;
        }
        return columnsSource;
    }

    /// <summary>
    /// Handles import and DirectQuery datasets by matching the report's columns against columns of
    /// stored dataset tables. It tries tables of this workspace first and falls back to tables in
    /// the source dataset's database.
    /// </summary>
    private void LineageForImportOrDirectQuerryConnection(ObjectRow reportObjectRow, TableObject sourceDatasetObjectRow, DataProcessRow dataProcess)
    {
        var listDatasetColumnRows = new List<DataLineageColumnsFlowRow>();

        using var unitOfWorkOwned = App.StaticData.ConcurrentUnitOfWorkFactory.Create();
        var unitOfWork = unitOfWorkOwned.Value;
        // Columns with Status "D" are excluded. The Where is deferred, so it is evaluated again
        // each time columnsReport is enumerated, both in the next line and once per dataset table
        // below.
        var columnsReport = unitOfWork.Column.GetDataByReport(reportObjectRow.ObjectId, true).Where(c => c.Status != "D");
        // Removes the "ParentExternalId:" prefix; for example, "P:Sales:Amount" with parent "P"
        // becomes "Sales:Amount".
        var columnReportExternalIdList = columnsReport.Select(cr => cr.ExternalId.Replace($"{cr.ParentExternalId}:", "")).Distinct();
        if (!datasetTables.Any())
        {
            datasetTables = unitOfWork.Table.GetObjectsByObjectType(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.VirtualPowerBiDataset));
        }
        if (!datasetTablesFromThisWorkspace.Any())
        {
            datasetTablesFromThisWorkspace = datasetTables.Where(d => d.DatabaseId == synchronizeParameters.ImportDatabaseRow.IdValue);
        }
        var datasetColumnRows = datasetTablesFromThisWorkspace.Where(dr =>
        {
            // Strips a leading "DatasetName." from the table name; for dataset "Finance", table
            // "Finance.Sales" is compared as "Sales" against the report column ids by substring.
            string comparisonName = dr.Name.StartsWith(sourceDatasetObjectRow.Name + ".") ? dr.Name.Substring(sourceDatasetObjectRow.Name.Length + 1) : dr.Name;
            return columnReportExternalIdList.Any(id => id.Contains(comparisonName));
        });
        // Fallback when no workspace table matched: tables from the whole cache that belong to the
        // source dataset's database.
        if (datasetColumnRows.IsNullOrEmpty())
        {
            datasetColumnRows = datasetTables.Where(dr =>
            {
                string comparisonName = dr.Name.StartsWith(sourceDatasetObjectRow.Name + ".") ? dr.Name.Substring(sourceDatasetObjectRow.Name.Length + 1) : dr.Name;
                return dr.DatabaseId == sourceDatasetObjectRow.DatabaseId && columnReportExternalIdList.Any(id => id.Contains(comparisonName));
            });
        }
        // Builds tableId → (column ExternalId → column). Columns without a TableId or ExternalId
        // are dropped, and duplicate ExternalIds keep the first, so ToDictionary does not throw on
        // repeated keys.
        var columnsDict = datasetColumnRows.SelectMany(dr => unitOfWork.Column.GetDataByTable(dr.Id, true))
            .Where(cd => cd.TableId != null && !string.IsNullOrWhiteSpace(cd.ExternalId))
            .GroupBy(cd => cd.TableId)
            .ToDictionary(
                g => g.Key,
                g => g.GroupBy(cd => cd.ExternalId)
                      .Select(cdGroup => cdGroup.First())
                      .ToDictionary(cd => cd.ExternalId, cd => cd)
            );

        foreach (var dr in datasetColumnRows)
        {
            if (columnsDict.TryGetValue(dr.Id, out var columns))
            {
                var dataFlow = new DataFlowRow(dataProcess, new SynchronizationDataFlowObject(dr, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.Insert) { LineageSource = dataProcess.LineageSource };
                var dataFlow2 = new DataFlowRow(dataProcess, new SynchronizationDataFlowObject(reportObjectRow, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.Insert) { LineageSource = dataProcess.LineageSource };

                List<DataLineageColumnsFlowRow> currentColumnRows = new List<DataLineageColumnsFlowRow>();
                foreach (var cr in columnsReport)
                {
                    // Also removes ":Name"; for example, "P:Sales:Amount" with parent "P" and name
                    // "Amount" becomes "Sales". The first dataset column whose ExternalId contains
                    // that text, ignoring case, is taken in dictionary enumeration order.
                    var columnReportExternalId = cr.ExternalId.Replace($"{cr.ParentExternalId}:", "").Replace($":{cr.Name}", "");
                    var model = columns.Where(cd => cd.Key.Contains(columnReportExternalId, StringComparison.OrdinalIgnoreCase)).Select(cd => cd.Value).FirstOrDefault();
                    if (model is not null)
                    {
                        currentColumnRows.Add(GetDataLineageColumnsFlows(cr, model, dataFlow, dataFlow2, dataProcess));
                    }
                }

                // Flows are added only when at least one report column matched this table.
                if (currentColumnRows.Count > 0)
                {
                    dataProcess.InflowRows.Add(dataFlow);
                    dataProcess.OutflowRows.Add(dataFlow2);
                    listDatasetColumnRows.AddRange(currentColumnRows);
                }
            }
        }
        dataProcess.Columns.AddRange(listDatasetColumnRows);
    }

    /// <summary>
    /// Looks the dataset up first within the import database. If that finds nothing, it searches by
    /// ExternalId and type across any database, so the result may be null.
    /// </summary>
    private TableObject GetSourceDatasetObjectByReport(Report reportObject, IConcurrentUnitOfWork unitOfWork)
    {
        var sourceDatasetObjectRow = unitOfWork.Table.GetDataByExternalId(synchronizeParameters.ImportDatabaseRow.IdValue, reportObject.DatasetId, SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.VirtualPowerBiDataset));
        if (sourceDatasetObjectRow is null)
        {
            sourceDatasetObjectRow = unitOfWork.Table.GetObjectByExternalIdAndObjectType(reportObject.DatasetId, SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.VirtualPowerBiDataset));
        }
        return sourceDatasetObjectRow;
    }

    /// <summary>
    /// Returns a bare row when a flow or the process is null. Otherwise it maps the dataset column
    /// as inflow and the report column as outflow, both typed as Column.
    /// </summary>
    private DataLineageColumnsFlowRow GetDataLineageColumnsFlows(ColumnObject columnReport, ColumnObject columnDataset, DataFlowRow inDataFlow, DataFlowRow outDataFlow, DataProcessRow dataProcess)
    {
        DataLineageColumnsFlowRow row = new(null);
        if (inDataFlow == null || outDataFlow == null || dataProcess == null)
        {
            return row;
        }

        return new DataLineageColumnsFlowRow(null)
        {
            RowState = ManagingRowsEnum.ManagingRows.Insert,

            InflowColumnName = columnDataset.Name,
            OutflowColumnName = columnReport.Name,
            ProcessRow = dataProcess,

            InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
            OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),

            Source = UserTypeEnum.UserType.Brivitro,

            LineageSource = dataProcess.LineageSource,
            InflowRow = inDataFlow,
            OutflowRow = outDataFlow,
            InflowColumnId = columnDataset.ColumnId,
            OutflowColumnId = columnReport.ColumnId
        };
    }

    /// <summary>
    /// Loads the dataset table's columns through its own unit of work and matches report columns by
    /// exact name, using the dictionary's default case-sensitive comparer. Report columns without a
    /// match produce no row.
    /// </summary>
    private List<DataLineageColumnsFlowRow> GetDataLineageColumnsFlowsLiveConnection(List<ColumnObject> columnsReport, int datasetId, DataFlowRow inDataFlow, DataFlowRow outDataFlow, DataProcessRow dataProcess)
    {
        List<DataLineageColumnsFlowRow> list = new();
        using var unitOfWorkOwned = App.StaticData.ConcurrentUnitOfWorkFactory.Create();
        var unitOfWork = unitOfWorkOwned.Value;
        var columnsDataset = unitOfWork.Column.GetDataByTable(datasetId, true);
        // Dataset columns are queried before these null checks, so the query runs even when the
        // method then returns an empty list.
        if ((columnsReport == null) || (columnsDataset == null) || (inDataFlow == null) || (outDataFlow == null) || (dataProcess == null))
        {
            return list;
        }

        // Duplicate column names keep the first column, so ToDictionary does not throw.
        Dictionary<string, ColumnObject> datasetColumns = columnsDataset
        .GroupBy(c => c.Name)
        .Select(g => g.First())
        .ToDictionary(c => c.Name, c => c);

        foreach (var colReport in columnsReport)
        {
            if (datasetColumns.TryGetValue(colReport.Name, out var colDataset))
            {
                list.Add(new DataLineageColumnsFlowRow(null)
                {
                    RowState = ManagingRowsEnum.ManagingRows.Insert,
                    InflowColumnName = colDataset.Name,
                    OutflowColumnName = colReport.Name,
                    ProcessRow = dataProcess,

                    InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                    OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),

                    Source = UserTypeEnum.UserType.Brivitro,

                    LineageSource = dataProcess.LineageSource,
                    InflowRow = inDataFlow,
                    OutflowRow = outDataFlow,
                    InflowColumnId = colDataset.ColumnId,
                    OutflowColumnId = colReport.ColumnId
                });
            }
        }

        return list;
    }
}
