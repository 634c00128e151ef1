/*
 * Pulls Qlik Sense metadata (apps, datasets, data connections and streams) through a client built
 * from the import row's connection and turns it into objects, columns, relations, linked sources
 * and data lineage rows. Each list is fetched once per instance on first read and cached.
 * GetObjects, GetColumns, GetRelations and the linked-source methods all read these same cached
 * lists. GetObjects walks apps and their tables, then datasets, applying filters and cancellation.
 * Lineage is built only from table rows in the Insert state: dataset tables are linked to apps by
 * matching field names, to datasets through the Tag source id, and to linked sources, in parallel
 * unless configuration blocks it.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Model.Helpers;
using Brivitro.QlikSenseConnector;
using Brivitro.QlikSenseConnector.Models;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using Brivitro.App.Data.QlikSense.QlikSenseHelpers;
using Stream = Brivitro.QlikSenseConnector.Models.QlikSenseObjects.Stream;

namespace Brivitro.App.Data.QlikSense
{
    /// <summary>
    /// Qlik Sense variant of the database-query synchronizer; steps with nothing to return here
    /// yield successful empty results.
    /// </summary>
    public class SynchronizeQlikSense : SynchronizeDatabaseQuery
    {
        private readonly SynchronizeQlikSenseQueryCommands commands;
        public override SynchronizeQlikSenseQueryCommands Commands => commands;

        /// <summary>
        /// Maps each cached element type to the client call that fetches its list.
        /// GetOrInitializeObjectsList looks up typeof(T), so a new cached list type needs an entry
        /// here. The returned IList is cast to List&lt;T&gt; inside a try, so a client result of
        /// any other IList type fails the cast and is handled like a failed fetch.
        /// </summary>
        private readonly Dictionary<Type, Func<IQlikSenseClient, IList>> typeToObjectsGettersMapping = new()
        {
            { typeof(AppObject), client => client.GetAppsList() },
            { typeof(DatasetObject), client => client.GetDatasetsList() },
            { typeof(DataConnection), client => client.GetDataConnectionsList() },
            { typeof(Stream), client => client.GetStreamsList() },
        };

        public SynchronizeQlikSense(SynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
            // Built once from the same parameters the base receives; the Commands override exposes
            // it with the Qlik Sense-specific type.
            commands = new SynchronizeQlikSenseQueryCommands(synchronizeParameters);
        }

        // reference to connector
        private IQlikSenseClient qlikSenseClient;

        /// <summary>
        /// Lazily creates the client on first access and reuses it for the instance's lifetime.
        /// Because the property is virtual, a derived class can supply a different client.
        /// </summary>
        protected virtual IQlikSenseClient QlikSenseClient
        {
            get
            {
                if (qlikSenseClient == null)
                {
                    var connection = SynchronizeParameters.ImportDatabaseRow.Connection;

                    qlikSenseClient = CommandsWithTimeout.QlikSenseCloud(connection);
                }

                return qlikSenseClient;
            }
        }

        /// <summary>
        /// Fills whichever backing field the caller passes by ref, so one helper serves every
        /// cached list. A null field triggers a fetch. A list that is already set, even an empty
        /// one left by a failed fetch, is returned without refetching. The mapping check runs
        /// before the null check, so an unmapped type throws even when its field is already set.
        /// </summary>
        private List<T> GetOrInitializeObjectsList<T>(ref List<T> list)
            where T : class
        {
            if (typeToObjectsGettersMapping.TryGetValue(typeof(T), out var getList))
            {
                if (list == null)
                {
                    try
                    {
                        // First network call for this type; the lambda from the mapping receives
                        // the shared client.
                        list = (List<T>)getList(QlikSenseClient);
                    }
                    catch (Exception exception)
                    {
                        // The empty list is assigned before reporting the error, so callers can
                        // still iterate, and later reads do not retry the fetch.
                        list = new List<T>();
                        GeneralExceptionHandling.Handle(exception, "Importing objects of type: " + typeof(T).Name + " failed\n", "Qlik Sense objects import issue");
                    }
                }

                return list;
            }
            
            // Reached only for a T that has no entry in typeToObjectsGettersMapping.
            throw new NotImplementedException("The type " + typeof(T).Name + " is not implemented.");
        }
        
        /// <summary>
        /// Each of these properties triggers its fetch on first read, wherever that read happens;
        /// for DataSets that can be inside the app loop of GetObjects.
        /// </summary>
        List<AppObject> Apps => GetOrInitializeObjectsList(ref apps);
        private List<AppObject> apps;

        private List<DatasetObject> DataSets => GetOrInitializeObjectsList(ref dataSets);
        private List<DatasetObject> dataSets;

        private List<DataConnection> Sources => GetOrInitializeObjectsList(ref sources);
        private List<DataConnection> sources;

        /// <summary>
        /// Protected, unlike the other cached lists, so derived classes can read the streams.
        /// </summary>
        protected List<Stream> Streams => GetOrInitializeObjectsList(ref streams);
        private List<Stream> streams;

        /// <summary>
        /// Set only after GetObjects completes without cancellation or exception; it stays false
        /// otherwise, so a later call starts over.
        /// </summary>
        private bool GetObjectsExecuted { get; set; }

        #region Objects
        /// <summary>
        /// Returns true without querying the server.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            return true;
        }

        /// <summary>
        /// Emits one object per app that is not filtered out, then its tables, then every dataset
        /// table that passes the name filter. On cancellation or exception it returns a failed
        /// result and the collected list is discarded.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = default)
        {
            var result = new List<ObjectSynchronizationObject>();

            try
            {
                // A repeated call reports success with no objects, so the same apps and datasets
                // are not added twice.
                if (GetObjectsExecuted)
                {
                    return new ObjectsSynchronizationResult(true, result);
                }

                foreach (var app in Apps)
                {
                    // Cancellation is checked once per app, before any client call for it.
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        return new ObjectsSynchronizationResult(false);
                    }
                    
                    // Apps are filtered as Report objects by stream name and app name.
                    if (SynchronizeParameters.IsObjectFilteredOut(app?.Stream?.Name, app.Name, FilterObjectTypeEnum.FilterObjectType.Report))
                        continue;

                    // Called before AppTablesInfo is read below. The app instance stays in the
                    // cached Apps list, so whatever this sets is also what GetColumns,
                    // GetRelations and GetLinkedSourcesForObjects read later.
                    QlikSenseClient.SetAppObjectsInfo(app);
                    result.Add(new ObjectSynchronizationForQlikSenseObject(app, GetCustomFieldsData(), SynchronizeParameters.DatabaseName));

                    if (app?.AppTablesInfo?.Tables != null)
                    {
                        foreach (var appTable in app.AppTablesInfo.Tables)
                        {
                            // App tables are filtered by a qualified name, for example application
                            // "Sales" and table "Orders" give "Sales.Orders".
                            if (SynchronizeParameters.IsObjectFilteredOut(appTable?.Stream?.Name,
                                    appTable.ApplicationName + "." + appTable.Name, FilterObjectTypeEnum.FilterObjectType.Table))
                                continue;
                            
                            // Takes the ExternalId of the first dataset whose Name equals the
                            // table's SourceName, or null when none matches.
                            appTable.SourceId = DataSets?.FirstOrDefault(x => x.Name == appTable.SourceName)?.ExternalId;
                            result.Add(new ObjectSynchronizationForQlikSenseObject(appTable, GetCustomFieldsData(), SynchronizeParameters.DatabaseName));
                        }
                    }
                }

                // Datasets are filtered by name only, and before the cancellation check, unlike
                // apps.
                foreach (var datasetTable in DataSets)
                {
                    if (SynchronizeParameters.IsObjectFilteredOut(datasetTable.Name, FilterObjectTypeEnum.FilterObjectType.Table))
                        continue; 
                    
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        return new ObjectsSynchronizationResult(false);
                    }
                    var dataset = new ObjectSynchronizationForQlikSenseObject(datasetTable, GetCustomFieldsData(), SynchronizeParameters.DatabaseName);
                    result.Add(dataset);
                }
            }
            catch (Exception exception)
            {
                // Any exception aborts the whole step; GetObjectsExecuted stays false.
                ExceptionHandler?.Handle(exception, prefixMessage: null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }

            GetObjectsExecuted = true;
            return new ObjectsSynchronizationResult(true, result);
        }
        #endregion

        /// <summary>
        /// Builds a flat list that encodes a hierarchy: each sheet, then each cell of that sheet,
        /// then the cell's dimension and measure fields, and finally each app table's columns.
        /// Counters restart per parent: sheets per app, cells per sheet, fields per cell, columns
        /// per table. Cancellation is checked only once per app.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            // Cell types are matched by ordinal, case-sensitive Contains, visualization first. So
            // "barchart" becomes a visualization and "pivot-table" a table. A type containing both
            // "chart" and "table" counts as a visualization, and "Table" matches neither.
            List<string> visualizationCellsPartTypes = new() { "chart", "map", "plot" };
            List<string> tableCellsPartTypes = new() { "table" };

            var columns = new List<ColumnSynchronizationObject>();
            foreach (var app in Apps)
            {
                if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                {
                    return new ColumnsSynchronizationResult(false);
                }

                var sheetCounter = 1;
                foreach (var sheet in app?.Sheets ?? Enumerable.Empty<SheetItem>())
                {
                    var synchronizedColumnSheet = new ColumnSynchronizationForQlikSenseObject(sheet, app.Name, app.Id,
                        SynchronizeParameters.ImportDatabaseRow.Name, GetCustomFieldsData(), sheetCounter);

                    columns.Add(synchronizedColumnSheet);

                    var cellCounter = 1;
                    foreach (var cell in sheet?.Cells ?? Enumerable.Empty<Cell>())
                    {
                        // A missing type becomes "", which matches neither list and falls to
                        // QlikSenseOther.
                        var cellType = cell?.Info?.Type ?? "";

                        // ToList copies the collections, so appending layer fields below does not
                        // change the cell's own Fields.
                        var dimensions = cell?.Fields?.Dimensions?.ToList() ?? new List<Dimension>();
                        var measures = cell?.Fields?.Measures?.ToList() ?? new List<Measure>();
                        // Layer fields are appended after the cell's own, so they receive the
                        // later counter values.
                        if (cell?.Layers != null && !cell.Layers.IsNullOrEmpty())
                        {
                            foreach (var layer in cell.Layers)
                            {
                                dimensions.AddRange(layer?.Fields?.Dimensions ?? new List<Dimension>());
                                measures.AddRange(layer?.Fields?.Measures ?? new List<Measure>());
                            }
                        }
                        
                        var synchronizedCell = new ColumnSynchronizationForQlikSenseObject(cell, sheet, app.Id,
                            SynchronizeParameters.ImportDatabaseRow.Name, GetCustomFieldsData(), cellCounter);

                        // The cell entry is named by its raw type string; CellType carries the
                        // mapped subtype.
                        synchronizedCell.Name = cellType;
                        if (visualizationCellsPartTypes.Any(x => cellType.Contains(x)))
                        {
                            synchronizedCell.CellType = SharedObjectSubtypeEnum.TypeToString(
                                SharedObjectTypeEnum.ObjectType.Column,
                                SharedObjectSubtypeEnum.ObjectSubtype.QlikSenseVisualization);
                        }
                        else if (tableCellsPartTypes.Any(x => cellType.Contains(x)))
                        {
                            synchronizedCell.CellType = SharedObjectSubtypeEnum.TypeToString(
                                SharedObjectTypeEnum.ObjectType.Column,
                                SharedObjectSubtypeEnum.ObjectSubtype.QlikSenseTable);
                        }
                        else
                        {
                            synchronizedCell.CellType = SharedObjectSubtypeEnum.TypeToString(
                                SharedObjectTypeEnum.ObjectType.Column,
                                SharedObjectSubtypeEnum.ObjectSubtype.QlikSenseOther);
                        }

                        columns.Add(synchronizedCell);

                        // One counter is shared by dimensions and then measures. Two dimensions
                        // and one measure get 1, 2 and 3, and skipped entries do not advance it.
                        var measureDimensionSynchronizedCellCounter = 1;
                        foreach (var dimension in dimensions)
                        {
                            var name = dimension?.Definition?.Names ?? new List<string>();

                            // A dimension is skipped when its Names list is missing, empty or
                            // contains a null.
                            if (name.Count > 0)
                            {
                                if (name.All(x => x != null))
                                {
                                    var modifiedName = dimension?.Definition?.Labels ?? new List<string>();

                                    // Labels are used only when every label is non-empty;
                                    // otherwise Names are used. With Names ["Region","Country"]
                                    // and Labels ["Area",""], the name is Region and Country
                                    // joined by the configured delimiter, while SourceName always
                                    // joins Names with a space.
                                    var dimensionName = modifiedName.Count > 0
                                        ? (modifiedName.All(x => !x.IsNullOrEmpty())
                                            ? string.Join(Config.ObjectNameDelimiter.ToString(), modifiedName)
                                            : string.Join(Config.ObjectNameDelimiter.ToString(), name))
                                        : string.Join(Config.ObjectNameDelimiter.ToString(), name);

                                    var mesureDimensionSynchronizedCell = new ColumnSynchronizationForQlikSenseObject(
                                        new FieldItem
                                        {
                                            Id = dimension.Definition.Id,
                                            Name = dimensionName,
                                            Type = "dimension",
                                            SourceName = string.Join(" ", dimension.Definition.Names)
                                        },
                                        cell, sheet, app.Id, SynchronizeParameters.ImportDatabaseRow.Name,
                                        GetCustomFieldsData(), measureDimensionSynchronizedCellCounter);
                                    columns.Add(mesureDimensionSynchronizedCell);
                                    measureDimensionSynchronizedCellCounter++;
                                }
                            }
                        }

                        foreach (var measure in measures)
                        {
                            var name = measure?.Definition?.Name;
                            // A measure without a Definition.Name is skipped.
                            if (name != null)
                            {
                                // Any non-null Label, even an empty one, replaces the name;
                                // SourceName keeps the original Name.
                                name = measure?.Definition?.Label != null ? measure.Definition.Label : name;
                                var mesureDimensionSynchronizedCell = new ColumnSynchronizationForQlikSenseObject(
                                    new FieldItem
                                    {
                                        Id = measure.Definition.Id,
                                        Name = name,
                                        Type = "measure",
                                        SourceName = measure.Definition.Name
                                    },
                                    cell, sheet, app.Id, SynchronizeParameters.ImportDatabaseRow.Name,
                                    GetCustomFieldsData(), measureDimensionSynchronizedCellCounter);

                                columns.Add(mesureDimensionSynchronizedCell);
                                measureDimensionSynchronizedCellCounter++;
                            }
                        }

                        cellCounter++;
                    }

                    sheetCounter++;
                }

                // App table columns are keyed to their table's ExternalId and Name, and are
                // numbered per table from 1.
                if (app?.AppTablesInfo?.Tables != null)
                {
                    foreach (var appTable in app.AppTablesInfo.Tables)
                    {
                        var appTableColumnCounter = 1;
                        foreach (var appTableColumn in appTable.Columns)
                        {
                            var synchronizedAppTableField = new ColumnSynchronizationForQlikSenseObject(
                                appTableColumn, appTable.ExternalId, appTable.Name, SynchronizeParameters.ImportDatabaseRow.Name,
                                GetCustomFieldsData(), appTableColumnCounter);
                            columns.Add(synchronizedAppTableField);
                            appTableColumnCounter++;
                        }
                    }
                }
            }
            return new ColumnsSynchronizationResult(true, columns);
        }

        /// <summary>
        /// Builds one linked-source row per data connection, except those of type "folder" or
        /// "qix-datafiles.exe". The connection string is parsed and matched against the documented
        /// databases. The first matching documentation id becomes the linked database, and its SQL
        /// dialect is attached.
        /// </summary>
        public override List<LinkedSourceRow> GetLinkedSources()
        {
            var linkedSourcesRows = new List<LinkedSourceRow>();

            var databases = App.StaticData.UnitOfWork.Database.GetData();
            foreach (var source in Sources)
            {
                if (source.Type == "folder" || source.Type == "qix-datafiles.exe")
                {
                    continue;
                }

                var connectionDetails = LinkedSourcesHelper.GetConnectionDetailsFromConnectionStringExtended(source.ConnectionString);

                // Null when no documented database matches; then the dialect is null as well.
                int? linkedDatabaseId = DataFlowHelpersShared.GetDocumentationsIds(databases, connectionDetails)?.FirstOrDefault();
                SqlLanguage? linkedSqlLanguage = linkedDatabaseId != null
                    ? SqlDialectHelper.GetSqlDialectByDatabaseId(linkedDatabaseId.Value)
                    : null;

                // The connection's Id is stored as the external id; GetLinkedSourcesForObjects
                // later resolves it back through LinkedSourceIdResolver.
                linkedSourcesRows.Add(new LinkedSourceRow(
                    source.Name,
                    SynchronizeParameters.ImportDatabaseRow.IdValue,
                    UserTypeEnum.UserType.Tool, linkedSqlLanguage,
                    LinkedSourcesHelper.GetPropertiesOfDataSource(source.ConnectionString),
                    source.Id,
                    linkedDatabaseId));
            }
            return linkedSourcesRows;
        }

        /// <summary>
        /// Sets LinkedSourceId on dataset-table rows by following app id, then app table, then
        /// SourceName, then the data connection with that name, then the resolver. Rows are skipped
        /// wherever a link in that chain is missing.
        /// </summary>
        public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
        {
            if (objects.IsNullOrEmpty() || linkedSourceIdResolver == null) return;

            // Keys are app Ids, so they must be unique; ToDictionary throws on a duplicate key.
            var appTablesForObjectsDictionary = Apps
                .ToDictionary(
                    x => x.Id,
                    x => x?.AppTablesInfo?.Tables);

            foreach (var datasetTable in objects.Where(x => x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.QlikSenseDatasetTable).ToList())
            {
                // The app id is the part before the first ':', for example "a1:Orders" gives "a1".
                var datasetTableAppId = datasetTable.ExternalId.Split(':')[0];

                if (!appTablesForObjectsDictionary.TryGetValue(datasetTableAppId, out var datasetTables))
                    continue;

                var datasetTableSourceName = datasetTables
                    ?.FirstOrDefault(x => x.ExternalId == datasetTable.ExternalId)?.SourceName;

                // No matching app table or no SourceName leaves LinkedSourceId unchanged.
                if (datasetTableSourceName.IsNullOrEmpty()) continue;

                var linkedSourceExternalId = Sources?.FirstOrDefault(x => x.Name == datasetTableSourceName)?.Id;

                if (linkedSourceExternalId.IsNullOrEmpty()) continue;

                datasetTable.LinkedSourceId = linkedSourceIdResolver.FindIdByExternalId(linkedSourceExternalId);
            }
        }

        /// <summary>
        /// Works only on rows marked Insert in this import, split into apps (Report), datasets
        /// (Table but not dataset-table subtype) and dataset tables. Results from the three lineage
        /// builders are concatenated.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            var apps = SynchronizeParameters.ImportDatabaseRow.TableRows
                .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Report && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Insert)
                .ToList();
            var datasets = SynchronizeParameters.ImportDatabaseRow.TableRows
                .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Table && x.Subtype != SharedObjectSubtypeEnum.ObjectSubtype.QlikSenseDatasetTable && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Insert)
                .ToList();
            var datasetTables = SynchronizeParameters.ImportDatabaseRow.TableRows
                .Where(x => x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.QlikSenseDatasetTable && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Insert)
                .ToList();

            var dataProcesses = new List<DataProcessRow>();

            // datasetTables comes from ToList and cannot be null, so this check turns on
            // cancellation alone.
            if (datasetTables != null && !cancellationToken.IsCancellationRequested)
            {
                if (!apps.IsNullOrEmpty())
                {
                    var datasetTablesToAppsProcesses = GetDatasetTablesToAppsLineage(apps, datasetTables, cancellationToken);
                    dataProcesses.AddRange(datasetTablesToAppsProcesses);
                }
                if (!datasets.IsNullOrEmpty())
                {
                    var datasetsToDatasetTablesProcesses = GetDatasetsToDatasetTablesLineage(datasetTables, datasets, cancellationToken);
                    dataProcesses.AddRange(datasetsToDatasetTablesProcesses);
                }
                // Linked-source lineage runs even when there are no new apps or datasets.
                var linkedSourcesToDatasetTablesSources = GetDataLineageFromLinkedSources(datasetTables, cancellationToken);
                dataProcesses.AddRange(linkedSourcesToDatasetTablesSources);
            }

            return dataProcesses;
        }

        /// <summary>
        /// One process per app. ConcurrentBag is needed because Parallel.ForEach adds from several
        /// threads, and the resulting order is not deterministic.
        /// </summary>
        private IEnumerable<DataProcessRow> GetDatasetTablesToAppsLineage(IEnumerable<ObjectRow> apps, IEnumerable<ObjectRow> datasetTables, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return Enumerable.Empty<DataProcessRow>();
            }

            var dataProcessRows = new ConcurrentBag<DataProcessRow>();
            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                var options = new ParallelOptions()
                {
                    MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism()
                };
                Parallel.ForEach(apps, options, app =>
                {
                    AddAppProcess(app, dataProcessRows, datasetTables, cancellationToken);
                });
            }
            else
            {
                foreach (var app in apps)
                {
                    AddAppProcess(app, dataProcessRows, datasetTables, cancellationToken);
                }
            }

            return dataProcessRows;
        }

        /// <summary>
        /// Builds the app's single default process. Each dataset table belonging to the app becomes
        /// an inflow when at least one of its columns matches an app field by name, and the app
        /// itself is the one outflow. Only level-3 columns of the report are considered.
        /// </summary>
        private void AddAppProcess(ObjectRow app, ConcurrentBag<DataProcessRow> dataProcessRows, IEnumerable<ObjectRow> datasetTables, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            var columnsFlowRows = new List<DataLineageColumnsFlowRow>();

            var appFields = App.StaticData.UnitOfWork.Column.GetDataByReport(app.ObjectId, true).Where(x => x.Level == 3).ToList();

            var defaultDataProcessRow =
                new DataProcessRow(
                    new SynchronizationDataProcessObject(app, "Default process"))
                {
                    LineageSource = LineageSourceEnum.LineageSource.Script
                };

            // Deferred query: a dataset table belongs to the app when the part of its ExternalId
            // before the first ':' equals the app's ExternalId.
            var appDatasetTables = datasetTables.Where(ds => ds.ExternalId.Split(":")[0] == app.ExternalId);

            // One outflow row is shared by every column flow of this app. It is attached only if
            // some inflow exists.
            var outflowDataFlowRow = new DataFlowRow(defaultDataProcessRow,
                new SynchronizationDataFlowObject(app, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)))
            {
                LineageSource = defaultDataProcessRow.LineageSource
            };

            foreach (var datasetTable in appDatasetTables)
            {
                var fieldMatches = new List<string>();
                var datasetTableColumnsFlowRows = new List<DataLineageColumnsFlowRow>();

                var datasetTableColumns = App.StaticData.UnitOfWork.Column.GetDataByTable(datasetTable.ObjectId, false);

                var inflowDataFlowRow =
                    new DataFlowRow(defaultDataProcessRow, new SynchronizationDataFlowObject(datasetTable,
                        FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                    {
                        LineageSource = defaultDataProcessRow.LineageSource
                    };

                foreach (var appField in appFields)
                {
                    // ComputedFormula takes precedence over Name. The result is parsed and
                    // compared exactly with the dataset column's Name.
                    var columnName = appField.ComputedFormula != null ? appField.ComputedFormula : appField.Name;
                    columnName = ParsingHelper.ParseFieldName(columnName);

                    foreach (var column in datasetTableColumns)
                    {
                        if (columnName == column.Name)
                        {
                            datasetTableColumnsFlowRows.Add(GetDataLineageColumnsFlow(appField, column, inflowDataFlowRow,
                                outflowDataFlowRow, defaultDataProcessRow));
                            fieldMatches.Add(columnName);
                        }
                    }
                }
                // After each table, fields whose Name equals a matched name are removed, so later
                // dataset tables of the same app cannot match them again.
                foreach (var fieldmatch in fieldMatches)
                {
                    var removeField = appFields.FirstOrDefault(x => x.Name == fieldmatch);
                    if (removeField != null)
                    {
                        appFields.Remove(removeField);
                    }
                }
                // A dataset table with no matched column contributes neither an inflow nor column
                // flows.
                if (datasetTableColumnsFlowRows.Count > 0)
                {
                    columnsFlowRows.AddRange(datasetTableColumnsFlowRows);
                    defaultDataProcessRow.InflowRows.Add(inflowDataFlowRow);
                }
            }

            if (defaultDataProcessRow.InflowRows.Any())
            {
                defaultDataProcessRow.OutflowRows.Add(outflowDataFlowRow);
            }
            defaultDataProcessRow.Columns.AddRange(columnsFlowRows);

            // The process is added even when nothing matched, in which case it has no flows or
            // columns.
            dataProcessRows.Add(defaultDataProcessRow);

            // Progress advances by one per app, from whichever thread runs it.
            ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.LoadDataLineage, 1);
        }

        /// <summary>
        /// Links one dataset column (inflow) to one app field (outflow) within the given process.
        /// When any flow or the process is missing, it returns a blank row rather than null.
        /// </summary>
        private DataLineageColumnsFlowRow GetDataLineageColumnsFlow(ColumnObject appField, ColumnObject datasetTableColumn,
            DataFlowRow inDataFlow, DataFlowRow outDataFlow, DataProcessRow dataProcess)
        {
            var emptyDataLineage = new DataLineageColumnsFlowRow(null);
            if (inDataFlow is null || outDataFlow is null || dataProcess is null)
            {
                return emptyDataLineage;
            }

            DataLineageColumnsFlowRow flowRow = new DataLineageColumnsFlowRow(null)
            {
                RowState = ManagingRowsEnum.ManagingRows.New,
                InflowColumnName = datasetTableColumn.Name,
                OutflowColumnName = appField.Name,
                ProcessRow = dataProcess,
                InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                Source = UserTypeEnum.UserType.Tool,
                LineageSource = dataProcess.LineageSource,
                InflowRow = inDataFlow,
                OutflowRow = outDataFlow,
                InflowColumnId = datasetTableColumn.ColumnId,
                OutflowColumnId = appField.ColumnId
            };

            return flowRow;
        }

        /// <summary>
        /// Reads from its own unit of work the stored dataset-table objects of this database that
        /// have a linked source. The Where is deferred and reruns for each dataset table, all
        /// inside the using block, before the unit of work is disposed.
        /// </summary>
        private IEnumerable<DataProcessRow> GetDataLineageFromLinkedSources(IEnumerable<ObjectRow> datasetTables, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return Enumerable.Empty<DataProcessRow>();
            }

            var dataProcessRows = new ConcurrentBag<DataProcessRow>();
            using (Owned<IConcurrentUnitOfWork> concurrentUnitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create())
            {
                var datasetTablesWithLinkedSourcesFromDatabase = concurrentUnitOfWork.Value?.Table
                    ?.GetObjectsByDatabaseAndObjectType(SynchronizeParameters.DatabaseId, SharedObjectTypeEnum.ObjectType.Table)
                    ?.Where(ds => ds.Subtype == SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table, SharedObjectSubtypeEnum.ObjectSubtype.QlikSenseDatasetTable) && ds.LinkedSourceId.IsFieldNotEmpty())
                    ?? Enumerable.Empty<TableObject>();

                // Same switch between parallel and sequential as the other lineage builders; the
                // bag collects results from either path.
                if (!ConfigHelper.BlockParallelDataLineageImport())
                {
                    var options = new ParallelOptions()
                    {
                        MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism()
                    };
                    Parallel.ForEach(datasetTables, options, datasetTable =>
                    {
                        AddDatasetTableLinkedSourceProcess(datasetTable, datasetTablesWithLinkedSourcesFromDatabase, dataProcessRows, cancellationToken);
                    });
                }
                else
                {
                    foreach (var datasetTable in datasetTables)
                    {
                        AddDatasetTableLinkedSourceProcess(datasetTable, datasetTablesWithLinkedSourcesFromDatabase, dataProcessRows, cancellationToken);
                    }
                }

                return dataProcessRows;
            }
        }

        /// <summary>
        /// Creates a process whose inflow is the linked source's table and whose outflow is the
        /// dataset table. The stored LinkedSourceId wins over the row's own value. It returns
        /// without adding anything when there is no id or no table of that name.
        /// </summary>
        private void AddDatasetTableLinkedSourceProcess(ObjectRow datasetTable, IEnumerable<TableObject> datasetTablesWithLinkedSourcesFromDatabase, ConcurrentBag<DataProcessRow> dataProcessRows, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            var datasetTablesWithLinkedSourceFromDatabase = datasetTablesWithLinkedSourcesFromDatabase?.Where(ds => ds.Id == datasetTable.ObjectId)?.FirstOrDefault()?.LinkedSourceId;
            var linkedSourceId =
                datasetTablesWithLinkedSourceFromDatabase != null ? datasetTablesWithLinkedSourceFromDatabase : datasetTable.LinkedSourceId;

            if (linkedSourceId == null) return;

            // The table name is everything after the first ':', so "a1:Orders" gives "Orders".
            // Without a ':', IndexOf returns -1 and the whole ExternalId is used.
            var datasetTableNameFromMetadata = datasetTable.ExternalId.Substring(datasetTable.ExternalId.IndexOf(":") + 1);
            var datasetTableTable = LinkedSourcesHelper.GetTablesForLinkedSourceId(linkedSourceId)
                ?.Where(x => x.Name == datasetTableNameFromMetadata)
                ?.FirstOrDefault();

            if (datasetTableTable == null)
                return;

            var defaultDataProcessRow = new DataProcessRow(
                    new SynchronizationDataProcessObject(datasetTable, "Default process"))
            {
                LineageSource = LineageSourceEnum.LineageSource.Script
            };

            var outflowDataFlowRow = new DataFlowRow(defaultDataProcessRow,
                new SynchronizationDataFlowObject(datasetTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)))
            {
                LineageSource = defaultDataProcessRow.LineageSource
            };
            defaultDataProcessRow.OutflowRows.Add(outflowDataFlowRow);

            var inflowDataFlowRow = new DataFlowRow(defaultDataProcessRow,
                new SynchronizationDataFlowObject(datasetTableTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
            {
                LineageSource = defaultDataProcessRow.LineageSource
            };
            defaultDataProcessRow.InflowRows.Add(inflowDataFlowRow);

            dataProcessRows.Add(defaultDataProcessRow);
        }

        /// <summary>
        /// One process per dataset table whose Tag names an existing new dataset. As with apps, it
        /// uses parallel or sequential execution and a thread-safe bag.
        /// </summary>
        private IEnumerable<DataProcessRow> GetDatasetsToDatasetTablesLineage(IEnumerable<ObjectRow> datasetTables, IEnumerable<ObjectRow> datasets, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return Enumerable.Empty<DataProcessRow>();
            }

            var dataProcessRows = new ConcurrentBag<DataProcessRow>();
            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                var options = new ParallelOptions()
                {
                    MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism()
                };
                Parallel.ForEach(datasetTables, options, datasetTable =>
                {
                    AddDatasetTableProcess(datasetTable, dataProcessRows, datasets, cancellationToken);
                });
            }
            else
            {
                foreach (var datasetTable in datasetTables)
                {
                    AddDatasetTableProcess(datasetTable, dataProcessRows, datasets, cancellationToken);
                }
            }

            return dataProcessRows;
        }

        private void AddDatasetTableProcess(ObjectRow datasetTable, ConcurrentBag<DataProcessRow> dataProcessRows, IEnumerable<ObjectRow> datasets, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // Only rows whose Tag is a string take part; that string is compared with each
            // dataset's ExternalId.
            if (datasetTable.Tag is string datasetTableSourceId)
            {
                var datasetTableSource = datasets?.Where(x => x.ExternalId == datasetTableSourceId)?.FirstOrDefault();

                var defaultDataProcessRow =
                    new DataProcessRow(
                        new SynchronizationDataProcessObject(datasetTable, "Default process"))
                    {
                        LineageSource = LineageSourceEnum.LineageSource.Script
                    };

                // The process is built before this check but added, and progress reported, only
                // when the source dataset was found.
                if (datasetTableSource != null)
                {
                    var outflowDataFlowRow = new DataFlowRow(defaultDataProcessRow,
                        new SynchronizationDataFlowObject(datasetTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)))
                    {
                        LineageSource = defaultDataProcessRow.LineageSource
                    };
                    defaultDataProcessRow.OutflowRows.Add(outflowDataFlowRow);

                    var inflowDataFlowRow = new DataFlowRow(defaultDataProcessRow,
                        new SynchronizationDataFlowObject(datasetTableSource, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                    {
                        LineageSource = defaultDataProcessRow.LineageSource
                    };
                    defaultDataProcessRow.InflowRows.Add(inflowDataFlowRow);

                    dataProcessRows.Add(defaultDataProcessRow);

                    ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.LoadDataLineage, 1);
                }
            }
        }

        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }

        /// <summary>
        /// Emits every association of every cached app, with no filter or cancellation check.
        /// </summary>
        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var relations = new List<RelationSynchronizationObject>();
            foreach (var app in Apps)
            {
                if (app?.AppTablesInfo?.Associations != null)
                {
                    foreach (var appTableAssociation in app.AppTablesInfo.Associations)
                    {
                        relations.Add(new RelationSynchronizationForQlikSenseObject(appTableAssociation, GetCustomFieldsData(), SynchronizeParameters.DatabaseName));
                    }
                }
            }
            return new RelationsSynchronizationResult(true, relations);
        }

        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new UniqueConstraintsSynchronizationResult(true);
        }

        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }

        /// <summary>
        /// Reading QlikSenseClient here creates the client if no earlier step did. Collected
        /// messages are joined with a blank line between them in one message box.
        /// </summary>
        public override void ShowMessageOnFinalizingImport()
        {
            if (!QlikSenseClient.ErrorMessages.IsListNullOrEmpty())
            {
                ExceptionHandler?.ShowMessageBox(
                    string.Join(Environment.NewLine + Environment.NewLine, QlikSenseClient.ErrorMessages),
                    "Qlik Sense On-Prem import issue");
            }
        }
    }
}
