/*
 * Reads Amazon QuickSight metadata into the import model. Data sets, their tables, analyses and
 * dashboards become objects and columns, data sources become linked sources, and lineage processes
 * connect them. A QuickSightResources snapshot is fetched through the client on first use and then
 * shared, so every method of one instance reads the same fetched data. GetDataLineage works only
 * on rows of ImportDatabaseRow marked Add, and looks up their stored columns by object ID.
 * Dataset-table lineage reads the LinkedSourceId that GetLinkedSourcesForObjects sets on table
 * rows. Parameters, relations, triggers, dependencies and unique constraints return successful
 * results with nothing added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brivitro.AmazonQuickSightConnector;
using Brivitro.AmazonQuickSightConnector.Lineage;
using Brivitro.AmazonQuickSightConnector.Models;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Helpers.DataLineage;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.App.UserControls.DataLineage.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Log.Error;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using ColumnSynchronizationObject = Brivitro.Model.Data.Tables.Columns.ColumnSynchronizationObject;
using ObjectSynchronizationObject = Brivitro.Model.Data.Object.ObjectSynchronizationObject;
using ObjectSynchronizationForAmazonQuickSightObject = Brivitro.AmazonQuickSightConnector.Models.ObjectSynchronizationForAmazonQuickSightObject;
using ObjectSynchronizationForAmazonQuickSightReportObject = Brivitro.AmazonQuickSightConnector.Models.ObjectSynchronizationForAmazonQuickSightReportObject;

namespace Brivitro.App.Data.AmazonQuickSight
{
    /// <summary>
    /// Implements ISynchronizeDatabase for QuickSight on top of SynchronizeDatabaseQuery, replacing
    /// its query-based steps with reads from the fetched QuickSight resources.
    /// </summary>
    public class SynchronizeAmazonQuickSight : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Built once in the constructor from the same SynchronizeParameters passed to the base
        /// class.
        /// </summary>
        private readonly SynchronizeAmazonQuickSightQueryCommands commands;
        /// <summary>
        /// Overrides the base Commands with the QuickSight-specific command type, so callers get
        /// the derived commands object.
        /// </summary>
        public override SynchronizeAmazonQuickSightQueryCommands Commands => this.commands;
        /// <summary>
        /// Not stored: each access calls CommandsWithTimeout.AmazonQuickSight with the current
        /// connection, both when building the resources snapshot and when fetching an S3 manifest.
        /// </summary>
        private QuickSightClientWrapper AmazonQuickSightClient => CommandsWithTimeout.AmazonQuickSight(this.SynchronizeParameters.Connection);

        /// <summary>
        /// Backing field for the lazily built snapshot; stays null until QuickSightResources is
        /// first read.
        /// </summary>
        private QuickSightResources quickSightResources;
        private QuickSightResources QuickSightResources
        {
            get
            {
                // The first read builds the snapshot from the client and later reads reuse it, so
                // objects, columns, linked sources and lineage all come from one fetch. There is
                // no locking around this check.
                if (quickSightResources == null)
                {
                    quickSightResources = new QuickSightResources(AmazonQuickSightClient);
                }
                return quickSightResources;
            }
        }

        /// <summary>
        /// Only stores the commands; no QuickSight call happens until a member reads
        /// QuickSightResources.
        /// </summary>
        public SynchronizeAmazonQuickSight(SynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
            this.commands = new SynchronizeAmazonQuickSightQueryCommands(synchronizeParameters);
        }
        
        /// <summary>
        /// Reports counts only for ReportDataset queries, calling ReadCount with 1 for Dataset,
        /// ReportOnline and Report. Every other object type counts nothing. Always returns true.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.ReportDataset)
            {
                ReadCount(SharedObjectTypeEnum.ObjectType.Dataset, 1);
                ReadCount(SharedObjectTypeEnum.ObjectType.ReportOnline, 1);
                ReadCount(SharedObjectTypeEnum.ObjectType.Report, 1);
            }

            return true;
        }

        /// <summary>
        /// Ignores both the query text and objectsToSynchronize and emits columns for everything in
        /// the snapshot: data sets, their tables, analyses and dashboards. A column counts as
        /// computed when its Formula holds any non-whitespace text; for example, Formula " " gives
        /// IsComputed false but still copies " " into ComputedFormula.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<ColumnSynchronizationObject> columns = new List<ColumnSynchronizationObject>();
            // Data set columns are keyed to the data set's Id and typed Dataset.
            foreach (var dataSet in QuickSightResources.DataSets)
            {
                foreach (var column in dataSet.Columns)
                {
                    var columnObject = new ColumnSynchronizationObject()
                    {
                        Name = column.Name,
                        DatabaseName = this.SynchronizeParameters.DatabaseName,
                        TableExternalId = dataSet.Id,
                        TableName = dataSet.Name,
                        Position = column.Position,
                        Datatype = column.DataType,
                        IsComputed = !string.IsNullOrWhiteSpace(column.Formula),
                        ComputedFormula = column.Formula,
                        Description = column.Description,
                        TableType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset),
                        Type = column.Type
                    };
                    columns.Add(columnObject);
                }
                // Columns of each table in a data set are keyed to the table's own Id, not the
                // parent data set, while TableType is still Dataset.
                foreach (var table in dataSet.DatasetTables)
                {
                    foreach (var column in table.Columns)
                    {
                        var columnObject = new ColumnSynchronizationObject()
                        {
                            Name = column.Name,
                            DatabaseName = this.SynchronizeParameters.DatabaseName,
                            TableExternalId = table.Id,
                            TableName = table.Name,
                            IsComputed = !string.IsNullOrWhiteSpace(column.Formula),
                            ComputedFormula = column.Formula,
                            Position = column.Position,
                            Datatype = column.DataType,
                            Description = column.Description,
                            TableType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset),
                            Type = column.Type
                        };
                        columns.Add(columnObject);
                    }
                }
            }
            // Analysis columns are typed Report. They also carry Level, Path, Title and their own
            // and parent external IDs, which data set columns do not set.
            foreach (var analysis in QuickSightResources.Analyses)
            {
                foreach (var column in analysis.Columns)
                {
                    var columnObject = new ColumnSynchronizationObject()
                    {
                        Name = column.Name,
                        DatabaseName = this.SynchronizeParameters.DatabaseName,
                        TableExternalId = analysis.Id,
                        TableName = analysis.Name,
                        Position = column.Position,
                        Level = column.Level,
                        Path = column.Path,
                        Title = column.Title,
                        Datatype = column.DataType,
                        Description = column.Description,
                        ComputedFormula = column.Formula,
                        IsComputed = !string.IsNullOrWhiteSpace(column.Formula),
                        TableType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report),
                        Type = column.Type,
                        ParentExternalId = column.ParentId,
                        ExternalId = column.Id
                    };
                    columns.Add(columnObject);
                }
            }
            // Dashboard columns are filled the same way as analysis columns but typed
            // ReportOnline.
            foreach (var dashboard in QuickSightResources.Dashboards)
            {
                foreach (var column in dashboard.Columns)
                {
                    var columnObject = new ColumnSynchronizationObject()
                    {
                        Name = column.Name,
                        DatabaseName = this.SynchronizeParameters.DatabaseName,
                        TableExternalId = dashboard.Id,
                        TableName = dashboard.Name,
                        Position = column.Position,
                        Level = column.Level,
                        Path = column.Path,
                        Title = column.Title,
                        Datatype = column.DataType,
                        Description = column.Description,
                        ComputedFormula = column.Formula,
                        IsComputed = !string.IsNullOrWhiteSpace(column.Formula),
                        TableType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.ReportOnline),
                        Type = column.Type,
                        ParentExternalId = column.ParentId,
                        ExternalId = column.Id
                    };
                    columns.Add(columnObject);
                }
            }
            return new ColumnsSynchronizationResult(true, columns);
        }
        /// <summary>
        /// QuickSight has no dependency step here; success is returned with no rows.
        /// </summary>
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }
        /// <summary>
        /// Picks one branch by query.ObjectType. ReportDataset returns data sets and their tables,
        /// Report returns analyses, and ReportOnline returns dashboards. Any other type gives a
        /// successful, empty list. Filtering is by name against the same object type in every
        /// branch.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            List<ObjectSynchronizationObject> objects = new List<ObjectSynchronizationObject>();
            if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.ReportDataset)
            {
                foreach (var dataSet in QuickSightResources.DataSets)
                {
                    // The continue comes before the table loop, so a data set whose name is
                    // filtered out also drops all of its tables, even tables whose own names would
                    // pass.
                    if (SynchronizeParameters.IsObjectFilteredOut(dataSet.Name, query.ObjectType)) continue;
                    // A failed describe call is only logged; the data set is still returned as an
                    // object, with whatever the snapshot holds for it.
                    if (dataSet.IsDescribeFailed) LogApiError(dataSet.DescribeFailedErrorMessage, "dataset", dataSet.Id, dataSet.Name);
                    var obj = new ObjectSynchronizationForAmazonQuickSightObject(dataSet, this.SynchronizeParameters.DatabaseName);
                    objects.Add(obj);
                    foreach (var table in dataSet.DatasetTables)
                    {
                        // Each table is filtered by its own name, using the data set object type,
                        // independently of the other tables.
                        if (SynchronizeParameters.IsObjectFilteredOut(table.Name, query.ObjectType)) continue;
                        // Reuses obj; the data set object added above stays in the list because
                        // Add stored it before reassignment.
                        obj = new ObjectSynchronizationForAmazonQuickSightObject(table, this.SynchronizeParameters.DatabaseName);
                        objects.Add(obj);
                    }
                }
            }
            else if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.Report)
            {
                foreach (var analysis in QuickSightResources.Analyses)
                {
                    if (SynchronizeParameters.IsObjectFilteredOut(analysis.Name, query.ObjectType)) continue;
                    // As with data sets, an analysis whose describe call failed is logged and
                    // still added.
                    if (analysis.IsDescribeFailed) LogApiError(analysis.DescribeFailedErrorMessage, "analysis", analysis.Id, analysis.Name);
                    var obj = new ObjectSynchronizationForAmazonQuickSightReportObject(analysis, this.SynchronizeParameters.DatabaseName);
                    objects.Add(obj);
                }
            }
            else if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.ReportOnline)
            {
                foreach (var dashboard in QuickSightResources.Dashboards)
                {
                    if (SynchronizeParameters.IsObjectFilteredOut(dashboard.Name, query.ObjectType)) continue;
                    // Dashboards follow the same log-and-keep rule on describe failures.
                    if (dashboard.IsDescribeFailed) LogApiError(dashboard.DescribeFailedErrorMessage, "dashboard", dashboard.Id, dashboard.Name);
                    var obj = new ObjectSynchronizationForAmazonQuickSightReportObject(dashboard, this.SynchronizeParameters.DatabaseName);
                    objects.Add(obj);
                }
            }
            return new ObjectsSynchronizationResult(true, objects);
        }
        /// <summary>
        /// No parameters are read for QuickSight; the flag and inputs are ignored.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }
        /// <summary>
        /// Relations, triggers and unique constraints below are likewise returned as successful,
        /// empty results.
        /// </summary>
        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new RelationsSynchronizationResult(true);
        }
        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }
        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new UniqueConstraintsSynchronizationResult(true);
        }
        /// <summary>
        /// Builds all QuickSight lineage processes in a fixed order: data set to analysis, analysis
        /// to dashboard, then table to data set and upstream sources of each table. The
        /// cancellation token is only passed to the dataset-table step.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            List<DataProcessRow> dataProcessRows = new List<DataProcessRow>();

            // Each list keeps only rows of one QuickSight subtype whose SynchronizeState is Add.
            // Objects in any other state are neither lineage targets nor lineage sources in this
            // run.
            var analysesObjects = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Report && x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.QSight && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Add).ToList();
            var dashboardsObjects = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.ReportOnline && x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.QSDashboard && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Add).ToList();
            var datasetsObjects = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Dataset && x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.QSDataSet && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Add).ToList();
            // Dataset tables share the Dataset object type with data sets and are told apart only
            // by the QSightTable subtype.
            var datasetsTablesObjects = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Dataset && x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.QSightTable && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Add).ToList();

            // Column caches keyed by the flow row's ObjectId, so repeated lookups of the same
            // object's stored columns hit the repository once.
            Dictionary<int, List<ColumnObject>> dataSetColumnsCache = new Dictionary<int, List<ColumnObject>>();
            Dictionary<int, List<ColumnObject>> analysesColumnsCache = new Dictionary<int, List<ColumnObject>>();

            // Analyses run first and fill analysesColumnsCache, which the dashboard step reuses
            // for the same analyses.
            dataProcessRows.AddRange(GetAnalysesLineage(analysesObjects, datasetsObjects, dataSetColumnsCache, analysesColumnsCache));
            dataProcessRows.AddRange(GetDashboardsLineage(dashboardsObjects, analysesObjects, analysesColumnsCache));

            dataProcessRows.AddRange(GetDataSetsLineage(datasetsObjects, datasetsTablesObjects, cancellationToken));

            return dataProcessRows;
        }

        /// <summary>
        /// For each analysis being added, creates one process per data set it reads from, then adds
        /// column flows from each analysis column's downstream columns on that data set.
        /// </summary>
        private List<DataProcessRow> GetAnalysesLineage(List<ObjectRow> analysesObjects, List<ObjectRow> dataSetsObjects, Dictionary<int, List<ColumnObject>> dataSetColumnsCache, Dictionary<int, List<ColumnObject>> analysesColumnsCache)
        {
            List<DataProcessRow> dataProcessRows = new List<DataProcessRow>();
            foreach (var analysis in analysesObjects)
            {
                // Matches the stored row to the fetched analysis by ExternalId. Rows with no
                // fetched counterpart produce no lineage.
                var analysisShape = QuickSightResources.Analyses.FirstOrDefault(x => x.Id == analysis.ExternalId);
                if (analysisShape == null) continue;

                // Each entry's Value is a data set external ID. Only data sets also being added in
                // this run (found in dataSetsObjects) get a process.
                foreach (var downstreamDataSet in analysisShape.DownstreamDataSets)
                {
                    var sourceDataSet = dataSetsObjects.FirstOrDefault(x => x.ExternalId == downstreamDataSet.Value);
                    if (sourceDataSet == null) continue;

                    // The process belongs to the analysis. The source data set goes into
                    // InflowRows tagged with the Outflow direction string, and the analysis goes
                    // into OutflowRows tagged Inflow.
                    var dataProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(analysis, "Default process")) { LineageSource = LineageSourceEnum.LineageSource.AQTableToAnalysis };
                    var dataFlowRowIn = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(sourceDataSet, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.Add) { LineageSource = dataProcessRow.LineageSource };
                    var dataFlowRowOut = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(analysis, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.Add) { LineageSource = dataProcessRow.LineageSource };
                    dataProcessRow.InflowRows.Add(dataFlowRowIn);
                    dataProcessRow.OutflowRows.Add(dataFlowRowOut);

                    // Only analysis columns that list downstream columns can yield column flows.
                    // When none do, the process is still added with no columns.
                    var analysisColumns = analysisShape.Columns
                        .Where(x => !x.DownstreamColumns.IsNullOrEmpty());
                    var columnFlows = new List<DataLineageColumnsFlowRow>();
                    if (!analysisColumns.IsNullOrEmpty())
                    {
                        // Stored columns of the data set, fetched once per ObjectId and then
                        // served from the shared cache.
                        if (!dataSetColumnsCache.TryGetValue(dataFlowRowIn.ObjectId, out var dataSetColumns))
                        {
                            dataSetColumns = Brivitro.App.StaticData.UnitOfWork.Column.GetDataByTable(dataFlowRowIn.ObjectId, true);
                            dataSetColumnsCache[dataFlowRowIn.ObjectId] = dataSetColumns;
                        }
                        // Stored columns of the analysis, loaded by report rather than by table.
                        // The dashboard step later reads this same cache.
                        if (!analysesColumnsCache.TryGetValue(dataFlowRowOut.ObjectId, out var analysisColumns2))
                        {
                            analysisColumns2 = Brivitro.App.StaticData.UnitOfWork.Column.GetDataByReport(dataFlowRowOut.ObjectId, true);
                            analysesColumnsCache[dataFlowRowOut.ObjectId] = analysisColumns2;
                        }

                        foreach (var column in analysisColumns)
                        {
                            // Only downstream columns that point at this process's data set are
                            // used. An analysis that reads two data sets therefore splits its
                            // column flows across two processes.
                            foreach (var downstreamColumn in column.DownstreamColumns.Where(x => x.ObjectId == sourceDataSet.ExternalId))
                            {
                                // Matching is by exact, case-sensitive name, taking the first hit.
                                // Example: analysis column "Revenue" whose downstream column is
                                // "amount" on this data set becomes a flow from the data set's
                                // stored "amount" to the analysis's stored "Revenue".
                                var inflowColumn = dataSetColumns.FirstOrDefault(x => x.Name == downstreamColumn.Name);
                                var outflowColumn = analysisColumns2.FirstOrDefault(x => x.Name == column.Name);
                                // A flow is kept only when both stored columns exist. A name
                                // absent on either side drops that pair silently.
                                if (inflowColumn == null || outflowColumn == null) continue;

                                DataLineageColumnsFlowRow columnFlow = new DataLineageColumnsFlowRow
                                {
                                    RowState = ManagingRowsEnum.ManagingRows.Add,
                                    InflowColumnName = inflowColumn.Name,
                                    OutflowColumnName = outflowColumn.Name,
                                    InflowRow = dataFlowRowIn,
                                    OutflowRow = dataFlowRowOut,
                                    InflowColumnId = inflowColumn.ColumnId,
                                    OutflowColumnId = outflowColumn.ColumnId,
                                    InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                    OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                    ProcessRow = dataProcessRow,
                                    Source = UserTypeEnum.UserType.Default,
                                    LineageSource = dataProcessRow.LineageSource
                                };
                                columnFlows.Add(columnFlow);
                            }
                        }
                    }
                    dataProcessRow.Columns.AddRange(columnFlows);

                    if (dataProcessRow.InflowRows.Any() || dataProcessRow.OutflowRows.Any())
                    {
                        dataProcessRows.Add(dataProcessRow);
                        // Progress advances by one per process row added.
                        ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.SynchronizeDataLineage, 1);
                    }
                }
            }
            return dataProcessRows;
        }

        /// <summary>
        /// Links each dashboard to the analyses it was published from, when those analyses are also
        /// being added in this run.
        /// </summary>
        private List<DataProcessRow> GetDashboardsLineage(List<ObjectRow> dashboardsObjects, List<ObjectRow> analysesObjects, Dictionary<int, List<ColumnObject>> analysesColumnsCache)
        {
            List<DataProcessRow> dataProcessRows = new List<DataProcessRow>();
            foreach (var dashboard in dashboardsObjects)
            {
                // Dashboards without a fetched counterpart with the same external ID are skipped.
                var dashboardShape = QuickSightResources.Dashboards.FirstOrDefault(x => x.Id == dashboard.ExternalId);
                if (dashboardShape == null) continue;

                // DownstreamAnalyses holds analysis external IDs. Analyses not being added in this
                // run are not linked.
                foreach (var downstreamAnalysis in dashboardShape.DownstreamAnalyses)
                {
                    var sourceAnalysis = analysesObjects.FirstOrDefault(x => x.ExternalId == downstreamAnalysis);
                    if (sourceAnalysis == null) continue;

                    // Mirrors the analysis step: the process belongs to the dashboard, with the
                    // analysis as inflow tagged Outflow and the dashboard as outflow tagged
                    // Inflow.
                    var dataProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(dashboard, "Default process")) { LineageSource = LineageSourceEnum.LineageSource.AQReportToDashboard };
                    var dataFlowRowIn = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(sourceAnalysis, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.Add) { LineageSource = dataProcessRow.LineageSource };
                    var dataFlowRowOut = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(dashboard, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.Add) { LineageSource = dataProcessRow.LineageSource };
                    dataProcessRow.InflowRows.Add(dataFlowRowIn);
                    dataProcessRow.OutflowRows.Add(dataFlowRowOut);

                    // Zip pairs inflow and outflow rows by index. Each process here holds exactly
                    // one of each, so column flows are built once per process.
                    foreach ((var inflowRow, var outflowRow) in dataProcessRow.InflowRows.Zip(dataProcessRow.OutflowRows, (a, b) => (a, b)))
                    {
                        dataProcessRow.Columns.AddRange(GetDashboardColumnFlows(inflowRow, outflowRow, dataProcessRow, analysesColumnsCache));
                    }

                    if (dataProcessRow.InflowRows.Any() || dataProcessRow.OutflowRows.Any())
                    {
                        dataProcessRows.Add(dataProcessRow);
                        ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.SynchronizeDataLineage, 1);
                    }
                }
            }
            return dataProcessRows;
        }

        /// <summary>
        /// Builds column flows from an analysis to a dashboard by matching names. For each stored
        /// dashboard column, the first stored analysis column with the same exact name becomes its
        /// inflow, and both column paths are copied. Dashboard columns with no same-named analysis
        /// column are skipped.
        /// </summary>
        private List<DataLineageColumnsFlowRow> GetDashboardColumnFlows(DataFlowRow dataFlowRowIn, DataFlowRow dataFlowRowOut, DataProcessRow dataProcess, Dictionary<int, List<ColumnObject>> analysesColumnsCache)
        {
            // Reuses analysis columns cached by the analysis step when present. Otherwise it loads
            // them and caches them for later dashboards built on the same analysis.
            if (!analysesColumnsCache.TryGetValue(dataFlowRowIn.ObjectId, out var analysisColumns1))
            {
                analysisColumns1 = Brivitro.App.StaticData.UnitOfWork.Column.GetDataByReport(dataFlowRowIn.ObjectId, true);
                analysesColumnsCache[dataFlowRowIn.ObjectId] = analysisColumns1;
            }
            // Dashboard columns are not cached and are read from the repository on every call.
            var dashboardColumns = Brivitro.App.StaticData.UnitOfWork.Report.GetColumns(dataFlowRowOut.ObjectId, true);
            var columnFlows = new List<DataLineageColumnsFlowRow>();

            foreach (var column in dashboardColumns)
            {
                var analysisColumn = analysisColumns1.FirstOrDefault(x => x.Name == column.Name);
                if (analysisColumn == null) continue;

                DataLineageColumnsFlowRow columnFlow = new DataLineageColumnsFlowRow
                {
                    RowState = ManagingRowsEnum.ManagingRows.Add,
                    InflowRow = dataFlowRowIn,
                    InflowColumnId = analysisColumn.ColumnId,
                    InflowColumnName = analysisColumn.Name,
                    InflowColumnPath = analysisColumn.Path,
                    InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                    OutflowRow = dataFlowRowOut,
                    OutflowColumnId = column.ColumnId,
                    OutflowColumnName = column.Name,
                    OutflowColumnPath = column.Path,
                    OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                    Source = UserTypeEnum.UserType.Default,
                    LineageSource = dataProcess.LineageSource,
                    ProcessRow = dataProcess
                };
                columnFlows.Add(columnFlow);
            }
            return columnFlows;
        }

        /// <summary>
        /// For each data set being added, links each of its added tables to the data set. It then
        /// links each table to its own upstream source: another data set when SourceDataSetId is
        /// set, otherwise a data source physical table via custom SQL, a relational table name or
        /// an S3 manifest.
        /// </summary>
        private List<DataProcessRow> GetDataSetsLineage(List<ObjectRow> dataSetsObjects, List<ObjectRow> dataSetsTablesObjects, CancellationToken cancellationToken)
        {
            List<DataProcessRow> dataProcessRows = new List<DataProcessRow>();
            foreach (var dataSetObject in dataSetsObjects)
            {
                var dataSet = QuickSightResources.DataSets.FirstOrDefault(x => x.Id == dataSetObject.ExternalId);
                if (dataSet == null) continue;

                foreach (var dataSetTable in dataSet.DatasetTables)
                {
                    // Tables are matched to stored rows by ExternalId. Tables not being added in
                    // this run get no lineage at all, including no upstream lineage.
                    var sourceTable = dataSetsTablesObjects.FirstOrDefault(x => x.ExternalId == dataSetTable.Id);
                    if (sourceTable == null) continue;

                    // Table-to-data-set process, owned by the data set, with the table as inflow
                    // and the data set as outflow.
                    var dataProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(dataSetObject, "Default process")) { LineageSource = LineageSourceEnum.LineageSource.AQTableToDataset };
                    var dataFlowRowIn = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(sourceTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.Add) { LineageSource = dataProcessRow.LineageSource };
                    var dataFlowRowOut = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(dataSetObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.Add) { LineageSource = dataProcessRow.LineageSource };
                    dataProcessRow.InflowRows.Add(dataFlowRowIn);
                    dataProcessRow.OutflowRows.Add(dataFlowRowOut);
                    // Passes the table's ColumnMap. When it is null, GetColumnFlowRows falls back
                    // to pairing columns with equal names.
                    dataProcessRow.Columns.AddRange(GetColumnFlowRows(dataFlowRowIn, dataFlowRowOut, dataProcessRow, dataSetTable.ColumnMap));
                    if (dataProcessRow.InflowRows.Any() || dataProcessRow.OutflowRows.Any())
                    {
                        dataProcessRows.Add(dataProcessRow);
                        ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.SynchronizeDataLineage, 1);
                    }

                    // A source data set takes precedence: when SourceDataSetId is set, the data
                    // source branches below are not tried for this table.
                    if (!string.IsNullOrEmpty(dataSetTable.SourceDataSetId))
                    {
                        SynchronizationDataProcessObject dataProcessObject = new SynchronizationDataProcessObject(sourceTable, "Default process");
                        // The upstream data set must itself be in this run's added data sets;
                        // otherwise no process is made and nothing else is tried.
                        var sourceDataSet = dataSetsObjects.FirstOrDefault(x => x.ExternalId == dataSetTable.SourceDataSetId);
                        if (sourceDataSet != null)
                        {
                            // Process owned by the table, with the upstream data set flowing into
                            // it.
                            var dataProcessRow2 = new DataProcessRow(dataProcessObject) { LineageSource = LineageSourceEnum.LineageSource.AQTableToDataset };
                            var dataFlowRowIn2 = new DataFlowRow(dataProcessRow2, new SynchronizationDataFlowObject(sourceDataSet, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.Add) { LineageSource = dataProcessRow2.LineageSource };
                            var dataFlowRowOut2 = new DataFlowRow(dataProcessRow2, new SynchronizationDataFlowObject(sourceTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.Add) { LineageSource = dataProcessRow2.LineageSource };
                            dataProcessRow2.InflowRows.Add(dataFlowRowIn2);
                            dataProcessRow2.OutflowRows.Add(dataFlowRowOut2);
                            // Reuses the same ColumnMap as the table-to-data-set step for the
                            // data-set-to-table columns.
                            dataProcessRow2.Columns.AddRange(GetColumnFlowRows(dataFlowRowIn2, dataFlowRowOut2, dataProcessRow2, dataSetTable.ColumnMap));
                            if (dataProcessRow2.InflowRows.Any() || dataProcessRow2.OutflowRows.Any())
                            {
                                dataProcessRows.Add(dataProcessRow2);
                                ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.SynchronizeDataLineage, 1);
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(dataSetTable.SourceDataSourceId) && dataSetTable.SourcePhysicalTable != null)
                    {
                        List<Brivitro.Model.Data.Tables.Tables.TableObject> sourceTables = new List<Brivitro.Model.Data.Tables.Tables.TableObject>();
                        // Candidate upstream tables are those documented under the linked source
                        // assigned to this table row by GetLinkedSourcesForObjects.
                        var linkedSourceTables = LinkedSourcesHelper.GetTablesForLinkedSourceId(sourceTable.LinkedSourceId);
                        // Custom SQL is checked first, then a relational table, then S3. Only the
                        // first non-null kind is used.
                        if (dataSetTable.SourcePhysicalTable.CustomSql != null)
                        {
                            var linkedSourceDatabases = LinkedSourcesHelper.GetDatabasesForLinkedSourceId(sourceTable.LinkedSourceId);
                            // Dialect comes from the data source's DatabaseType string. A missing
                            // data source, missing connection details or an unlisted type gives
                            // SqlLanguage.Other.
                            var sqlLanguage = GetSqlLanguage(QuickSightResources.DataSources.FirstOrDefault(x => x.Id == dataSetTable.SourceDataSourceId)?.ConnectionDetails?.DatabaseType);
                            // With no linked databases, continue moves on to the next table. The
                            // table-to-data-set process added above is kept.
                            if (linkedSourceDatabases.IsNullOrEmpty())
                            {
                                continue;
                            }
                            // Loads lineage columns for the whole import database each time a
                            // custom SQL table is handled.
                            var columns = Brivitro.App.StaticData.UnitOfWork.Column.GetColumnsForLineageByDatabaseId(this.SynchronizeParameters.ImportDatabaseRow.IdValue).ToList();
                            var dataGenerator = new Brivitro.App.UserControls.DataLineage.DataFlowGenerator("SQL Process", columns, "", this.SynchronizeParameters.ImportDatabaseRow, null, linkedSourceDatabases, null, Brivitro.App.StaticData.UnitOfWork);
                            Brivitro.App.UserControls.DataLineage.DataFlowGenerationResult result = null;
                            // Any exception from generating or logging is swallowed. If Generate
                            // throws, result stays null and nothing is added; if only the log step
                            // throws, the generated result is still used.
                            try
                            {
                                result = dataGenerator.Generate(new List<ObjectRow> { sourceTable }, sqlLanguage, cancellationToken, ProgressManager);
                                DataLineageLogHelper.CreateLogLineageObjects(result, SynchronizeParameters);
                            }
                            catch
                            { }
                            if (result != null)
                            {
                                // Every process the generator produced is added, and progress
                                // advances by their count rather than by one.
                                List<DataProcessRow> dataFlowProcesses = result.GetAllProcesses();
                                dataProcessRows.AddRange(dataFlowProcesses);
                                ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.SynchronizeDataLineage, dataFlowProcesses.Count);
                            }
                        }
                        else if (dataSetTable.SourcePhysicalTable.RelationalTable != null)
                        {
                            // Keeps linked-source tables that ConnectionPredicate accepts for the
                            // relational table's schema and name.
                            sourceTables = linkedSourceTables
                                .Where(Brivitro.Model.Helpers.DataFlowHelpersShared.ConnectionPredicate(dataSetTable.SourcePhysicalTable.RelationalTable.Schema, dataSetTable.SourcePhysicalTable.RelationalTable.Name))
                                .ToList();
                        }
                        else if (dataSetTable.SourcePhysicalTable.S3Source != null)
                        {
                            // The data source is looked up again by ID to reach its S3 parameters.
                            // Without a manifest location, no S3 tables are matched.
                            var dataSource = QuickSightResources.DataSources.FirstOrDefault(x => x.Id == dataSetTable.SourceDataSourceId);
                            if (dataSource != null)
                            {
                                var locationProperties = dataSource.SourceDataSource?.DataSourceParameters?.S3Parameters;
                                if (locationProperties?.ManifestFileLocation != null)
                                {
                                    // GetManifest returns a task, and reading Result blocks until
                                    // it finishes. A null manifest skips to the next table.
                                    var manifestTask = AmazonQuickSightClient.GetManifest(locationProperties.ManifestFileLocation);
                                    if (manifestTask.Result == null)
                                    {
                                        continue;
                                    }
                                    foreach (var fileLocation in manifestTask.Result.FileLocations)
                                    {
                                        foreach (var uri in fileLocation.URIs)
                                        {
                                            // A linked-source table matches when its non-empty
                                            // Location starts with a manifest URI, ignoring case.
                                            // A table is added once for each URI it matches.
                                            sourceTables.AddRange(linkedSourceTables
                                                .Where(o => !string.IsNullOrEmpty(o.Location) && o.Location.StartsWith(uri, StringComparison.OrdinalIgnoreCase)).ToList());
                                        }
                                    }
                                }
                            }
                        }
                        if (sourceTables != null)
                        {
                            // One process per matched upstream table, owned by the dataset table.
                            // No ColumnMap is passed, so columns pair by equal names. The custom
                            // SQL branch leaves sourceTables empty, so it adds nothing here.
                            foreach (var importObject in sourceTables)
                            {
                                var dataProcessRow2 = new DataProcessRow(new SynchronizationDataProcessObject(sourceTable, "Default process")) { LineageSource = LineageSourceEnum.LineageSource.AQTableToDataset };
                                var dataFlowRowIn2 = new DataFlowRow(dataProcessRow2, new SynchronizationDataFlowObject(importObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.Add) { LineageSource = dataProcessRow2.LineageSource };
                                var dataFlowRowOut2 = new DataFlowRow(dataProcessRow2, new SynchronizationDataFlowObject(sourceTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.Add) { LineageSource = dataProcessRow2.LineageSource };
                                dataProcessRow2.InflowRows.Add(dataFlowRowIn2);
                                dataProcessRow2.OutflowRows.Add(dataFlowRowOut2);
                                dataProcessRow2.Columns.AddRange(GetColumnFlowRows(dataFlowRowIn2, dataFlowRowOut2, dataProcessRow2));
                                if (dataProcessRow2.InflowRows.Any() || dataProcessRow2.OutflowRows.Any())
                                {
                                    dataProcessRows.Add(dataProcessRow2);
                                    ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.SynchronizeDataLineage, 1);
                                }
                            }
                        }
                    }

                }
            }
            return dataProcessRows;
        }

        /// <summary>
        /// Returns one linked source per non-null QuickSight data source, attached to the import
        /// database and keyed by the data source ID.
        /// </summary>
        public override List<LinkedSourceRow> GetLinkedSources()
        {
            List<LinkedSourceRow> linkedSourceRows = new List<LinkedSourceRow>();

            // All databases are loaded once and reused to match every data source's connection
            // details.
            var context = new DataLineageContext
            {
                DatabasesList = Brivitro.App.StaticData.UnitOfWork.Database.GetData()
            };

            foreach (var dataSource in QuickSightResources.DataSources)
            {
                if (dataSource == null) continue;

                List<int> documentationIds = null;
                List<IConnectionDetailRow> properties = null;
                SqlLanguage? sqlLanguage = null;
                // Database connection details take precedence over cloud storage details. Only
                // database details set a SQL dialect, so cloud-storage sources have no dialect.
                if (dataSource.ConnectionDetails != null)
                {
                    documentationIds = LinkedSourcesHelper.GetDocumentationsIds(context.DatabasesList, dataSource.ConnectionDetails);
                    // Each key/value pair from the connection details becomes one connection
                    // detail row.
                    properties = dataSource.ConnectionDetails?.GetProperties().Select(x => new ConnectionDetailRow
                    {
                        Property = x.Key,
                        Value = x.Value
                    }).ToList<IConnectionDetailRow>();
                    sqlLanguage = GetSqlLanguage(dataSource.ConnectionDetails.DatabaseType);
                }
                else if (dataSource.CloudStorageConnectionDetails != null)
                {
                    documentationIds = LinkedSourcesHelper.GetDocumentationsIds(context.DatabasesList, dataSource.CloudStorageConnectionDetails);
                    properties = dataSource.CloudStorageConnectionDetails?.GetProperties().Select(x => new ConnectionDetailRow
                    {
                        Property = x.Key,
                        Value = x.Value
                    }).ToList<IConnectionDetailRow>();

                }
                // sourceDatabaseId is null when neither kind of details is set. Otherwise it is
                // the first documentation ID, or 0 when the helper returns an empty list, since
                // FirstOrDefault on a list of int yields 0.
                var linkedSource = new LinkedSourceRow(
                    name: dataSource.Name,
                    databaseId: this.SynchronizeParameters.ImportDatabaseRow.IdValue,
                    source: UserTypeEnum.UserType.Default,
                    sqlDialect: sqlLanguage,
                    connectionDetails: properties,
                    externalId: dataSource.Id,
                    sourceDatabaseId: documentationIds?.FirstOrDefault());

                linkedSourceRows.Add(linkedSource);
            }

            return linkedSourceRows;
        }

        /// <summary>
        /// For every dataset table with a data source ID, resolves that ID to a linked source and
        /// writes it onto the object row with the table's external ID. Tables that read from
        /// another data set, or whose ID does not resolve, keep their current LinkedSourceId. Only
        /// the first matching row is updated.
        /// </summary>
        public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
        {
            foreach (var dataSetTable in QuickSightResources.DataSets.SelectMany(dataSet => dataSet.DatasetTables)
                .Where(dataSetTable => !string.IsNullOrEmpty(dataSetTable.SourceDataSourceId)))
            {
                var linkedSourceId = linkedSourceIdResolver.FindIdByExternalId(dataSetTable.SourceDataSourceId);
                var row = objects.FirstOrDefault(x => x.ExternalId == dataSetTable.Id);
                if (linkedSourceId.HasValue && row != null)
                {
                    row.LinkedSourceId = linkedSourceId.Value;
                }
            }
        }

        /// <summary>
        /// Builds column flows between two stored tables by loading both sides' columns by table
        /// ID. Without a map, each inflow column pairs with the first outflow column of the same
        /// exact name. With a map, each mapping pairs the source and target names it lists. Pairs
        /// missing either side are dropped.
        /// </summary>
        private List<DataLineageColumnsFlowRow> GetColumnFlowRows(DataFlowRow dataFlowRowIn, DataFlowRow dataFlowRowOut, DataProcessRow dataProcess, ColumnMap columnMap = null)
        {
            List<DataLineageColumnsFlowRow> columnFlows = new List<DataLineageColumnsFlowRow>();
            var inflowColumns = Brivitro.App.StaticData.UnitOfWork.Column.GetDataByTable(dataFlowRowIn.ObjectId, true);
            var outflowColumns = Brivitro.App.StaticData.UnitOfWork.Column.GetDataByTable(dataFlowRowOut.ObjectId, true);

            if (columnMap == null)
            {
                // Name pairing: inflow "CustomerId" links only to an outflow column also named
                // "CustomerId"; one named "customerid" does not match.
                foreach (var inColumn in inflowColumns)
                {
                    var outColumn = outflowColumns.FirstOrDefault(x => x.Name == inColumn.Name);
                    if (inColumn != null && outColumn != null)
                    {
                        DataLineageColumnsFlowRow columnFlow = new DataLineageColumnsFlowRow
                        {
                            RowState = ManagingRowsEnum.ManagingRows.Add,
                            InflowColumnName = inColumn.Name,
                            OutflowColumnName = outColumn.Name,
                            InflowRow = dataFlowRowIn,
                            OutflowRow = dataFlowRowOut,
                            InflowColumnId = inColumn.ColumnId,
                            OutflowColumnId = outColumn.ColumnId,
                            InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                            OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                            ProcessRow = dataProcess,
                            Source = UserTypeEnum.UserType.Default,
                            LineageSource = dataProcess.LineageSource
                        };
                        columnFlows.Add(columnFlow);
                    }
                }
            }
            else
            {
                // Map pairing: a mapping from "cust_id" to "CustomerId" links those two columns
                // even though their names differ. Columns absent from the map get no flow.
                foreach (var column in columnMap.ColumnMappings)
                {
                    var inColumn = inflowColumns.FirstOrDefault(x => x.Name == column.SourceColumnName);
                    var outColumn = outflowColumns.FirstOrDefault(x => x.Name == column.TargetColumnName);
                    if (inColumn != null && outColumn != null)
                    {
                        DataLineageColumnsFlowRow columnFlow = new DataLineageColumnsFlowRow
                        {
                            RowState = ManagingRowsEnum.ManagingRows.Add,
                            InflowColumnName = inColumn.Name,
                            OutflowColumnName = outColumn.Name,
                            InflowRow = dataFlowRowIn,
                            OutflowRow = dataFlowRowOut,
                            InflowColumnId = inColumn.ColumnId,
                            OutflowColumnId = outColumn.ColumnId,
                            InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                            OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                            ProcessRow = dataProcess,
                            Source = UserTypeEnum.UserType.Default,
                            LineageSource = dataProcess.LineageSource
                        };
                        columnFlows.Add(columnFlow);
                    }
                }
            }

            return columnFlows;
        }

        /// <summary>
        /// Maps a QuickSight database type string to a parser dialect by exact, case-sensitive
        /// match. REDSHIFT and POSTGRESQL both give PostgreSql, and null or any unlisted value
        /// gives Other.
        /// </summary>
        private static SqlLanguage GetSqlLanguage(string type)
        {
            switch (type)
            {
                case "REDSHIFT":
                case "POSTGRESQL":
                    return SqlLanguage.PostgreSql;
                case "SQLSERVER":
                    return SqlLanguage.MsSql;
                case "MYSQL":
                    return SqlLanguage.MySql;
                case "SNOWFLAKE":
                    return SqlLanguage.Snowflake;
                case "ORACLE":
                    return SqlLanguage.Oracle;
                default:
                    return SqlLanguage.Other;
            }
        }
        /// <summary>
        /// Writes to the execution log a header naming the object kind, ID and name, followed by
        /// the API message. The message is written twice: once after the "Exception message:" label
        /// and again on the next line.
        /// </summary>
        private void LogApiError(string message, string type, string id, string name)
        {
            ErrorLog.WriteExecutionLog(Environment.NewLine
                + $"Error in Amazon QuickSight API response while describing {type} {id} {name}"
                + Environment.NewLine +
                "Exception message: " + message + Environment.NewLine + message);
        }
    }
}
