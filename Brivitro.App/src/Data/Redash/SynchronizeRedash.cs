/*
 * Reads queries, query results, visualizations, dashboards and data sources from a Redash server
 * and turns them into synchronization objects, columns, linked source rows and lineage processes,
 * by overriding the base class's synchronization steps. The remote lists are fetched lazily by the
 * properties on first read and then cached on the instance, and queries and visualizations are
 * fetched together from the query results. Object and column collection walks those lists in
 * parallel or one by one, depending on configuration, and checks the import filters and the cancel
 * flag for each item. Lineage is built afterwards from the import's new object rows: query to
 * visualization, visualization to dashboard, and source tables to query by parsing the SQL of
 * queries whose linked source points at a documented database. Column flows are matched by column
 * name, and dashboard flows also compare parts of external ids.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.Redash.RedashHelpers;
using Brivitro.App.Helpers.DataLineage;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.App.UserControls.DataLineage.Tools;
using Brivitro.DataProcessing;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Enums;
using Brivitro.RedashConnector;
using Brivitro.RedashConnector.Models;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.Data.Redash
{
    /// <summary>
    /// Every list fetched from the server is kept on the instance and never cleared, so for the
    /// lifetime of an instance all steps see the data as it was at the first read. Steps the import
    /// framework asks for that have no Redash counterpart (dependencies, relations, triggers,
    /// unique constraints, parameters) report success without rows.
    /// </summary>
    public class SynchronizeRedash : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// This is read once per process. When it is true, column synchronization objects are built
        /// for the 900-byte non-clustered index limit.
        /// </summary>
        private static readonly bool isDbVersionWithLimit = App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit;
        /// <summary>
        /// Created once in the constructor from the same parameters given to the base, and returned
        /// by the Commands override.
        /// </summary>
        private readonly SynchronizeRedashQueryCommands commands;

        // Parallel options
        private static readonly ParallelOptions cachedParallelOptions = new ParallelOptions
        {
            MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism(),
        };

        // Variables for synchronization
        private ConcurrentBag<Query> queries;
        /// <summary>
        /// Holds every query result the server returned. It is filled on the first read of
        /// QueryResults and is needed both to fetch queries and visualizations and to pick the
        /// latest result of a query when its columns are built.
        /// </summary>
        private ConcurrentBag<QueryResult> queryResults;
        /// <summary>
        /// Set in SetQueriesAndVisualizations in the same step as the queries field, so the two
        /// fields are either both null or both filled.
        /// </summary>
        private ConcurrentBag<VisualizationObject> visualizations;
        /// <summary>
        /// Filled on the first read of Dashboards. Dashboards are matched to import rows by slug
        /// and to visualizations through their widgets.
        /// </summary>
        private ConcurrentBag<Dashboard> dashboards;
        /// <summary>
        /// The server's data sources. They are read by GetLinkedSources to build linked source rows
        /// and are also passed to RedashRegexHelper when query SQL is parsed for columns.
        /// </summary>
        private ConcurrentBag<LinkedSource> linkedSources;

        // Settings for matching

        private static readonly string[] dbNames = { "db", "dbname" };
        /// <summary>
        /// Passed together with dbNames to GetDbHostPairs, whose pairs are then used to read the
        /// database name and host from each data source's options.
        /// </summary>
        private static readonly string[] hosts = { "server", "host" };

        // Caches for lineages
        private readonly ConcurrentDictionary<int, List<ColumnObject>> tableColumnsForLineageCache;
        /// <summary>
        /// Both caches are keyed by object id and live as long as the instance. The table cache
        /// holds the inflow (query) side and the report cache the outflow (visualization) side of
        /// query-to-visualization column flows. Dashboard column flows do not use either cache.
        /// </summary>
        private readonly ConcurrentDictionary<int, List<ColumnObject>> reportColumnsForLineageCache;

        /// <summary>
        /// The base type exposes this typed set of commands, which is built once per instance from
        /// the synchronize parameters.
        /// </summary>
        public override SynchronizeRedashQueryCommands Commands => commands;

        /// <summary>
        /// The base constructor receives the parameters first, so SynchronizeParameters and the
        /// other base members are ready when the commands and the empty caches are built.
        /// </summary>
        public SynchronizeRedash(SynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
            commands = new SynchronizeRedashQueryCommands(synchronizeParameters);
            tableColumnsForLineageCache = new ConcurrentDictionary<int, List<ColumnObject>>();
            reportColumnsForLineageCache = new ConcurrentDictionary<int, List<ColumnObject>>();
        }

        /// <summary>
        /// Private, because queries are only read inside this class. Reading it may start a server
        /// fetch of query results, queries and visualizations.
        /// </summary>
        private ConcurrentBag<Query> Queries
        {
            get
            {
                SetQueriesAndVisualizations();
                return queries;
            }
        }

        /// <summary>
        /// The first read creates a client and loads every query result from the server. Later
        /// reads return the same bag, and the rest of the class finds a query's result in it by
        /// result id and query id.
        /// </summary>
        public ConcurrentBag<QueryResult> QueryResults
        {
            get
            {
                // The null test is not locked, so the first reads from several threads can each
                // start a fetch, and the last assignment is the one that is kept.
                if (queryResults == null)
                {
                    var client = GetRedashClient();
                    queryResults = new ConcurrentBag<QueryResult>(client.GetQueryColumnsList());
                }
                return queryResults;
            }
        }

        /// <summary>
        /// Reading it fetches queries as well, because both come from one server call in
        /// SetQueriesAndVisualizations.
        /// </summary>
        public ConcurrentBag<VisualizationObject> Visualizations
        {
            get
            {
                SetQueriesAndVisualizations();
                return visualizations;
            }
        }

        /// <summary>
        /// Loaded once from the server and then reused for object collection, column collection and
        /// dashboard lineage.
        /// </summary>
        public ConcurrentBag<Dashboard> Dashboards
        {
            get
            {
                if (dashboards == null)
                {
                    var client = GetRedashClient();
                    dashboards = new ConcurrentBag<Dashboard>(client.GetDashboardList());
                }
                return dashboards;
            }
        }
        
        /// <summary>
        /// Loaded once, and needed both when linked source rows are built and when query SQL is
        /// parsed.
        /// </summary>
        public ConcurrentBag<LinkedSource> LinkedSources
        {
            get
            {
                if (linkedSources == null)
                {
                    var client = GetRedashClient();
                    linkedSources = new ConcurrentBag<LinkedSource>(client.GetLinkedSourceList());
                }
                return linkedSources;
            }
        }

        /// <summary>
        /// Read by every ColumnSynchronizationForRedashObject built in this class, so the choice
        /// made once per process applies to all columns of every run.
        /// </summary>
        private static bool IsDbVersionWithLimit => isDbVersionWithLimit;

        /// <summary>
        /// On a miss the columns are loaded through the given unit of work and stored under the
        /// object id. Later calls for the same id, from any thread, reuse the list without touching
        /// the database again.
        /// </summary>
        private List<ColumnObject> GetTableColumnsForLineageCache(int objectId, IUnitOfWork unitOfWork)
        {
            if (!tableColumnsForLineageCache.TryGetValue(objectId, out var columns))
            {
                columns = unitOfWork.Column.GetDataByTable(objectId, true);
                tableColumnsForLineageCache[objectId] = columns;
            }
            return columns;
        }

        /// <summary>
        /// Works like the table cache but reads report columns. In the query-to-visualization
        /// lineage it supplies the visualization (outflow) side.
        /// </summary>
        private List<ColumnObject> GetReportColumnsForLineage(int objectId, IUnitOfWork unitOfWork)
        {
            if (!reportColumnsForLineageCache.TryGetValue(objectId, out var columns))
            {
                columns = unitOfWork.Report.GetColumns(objectId, true);
                reportColumnsForLineageCache[objectId] = columns;
            }
            return columns;
        }

        /// <summary>
        /// Each call builds a new client for the configured connection. The lazy properties each
        /// call this once, on their first read.
        /// </summary>
        private RedashClient GetRedashClient()
        {
            return CommandsWithTimeout.Redash(SynchronizeParameters.Connection);
        }

        private void SetQueriesAndVisualizations()
        {
            // Queries and visualizations are fetched together in one call. Both stay null until
            // the first read of either property. The call depends on QueryResults, so reading
            // queries also triggers the query-results fetch. The check is not locked, so two
            // threads reading at the same time may both fetch.
            if ((visualizations == null) && (queries == null))
            {
                // The query results are copied to a list before they are passed, so the fetch
                // works on a fixed snapshot of the bag.
                var (visualizationsTemp, queriesTemp) = GetRedashClient().GetQueriesAndVisualizations(QueryResults.ToList());
                visualizations = new ConcurrentBag<VisualizationObject>(visualizationsTemp);
                queries = new ConcurrentBag<Query>(queriesTemp);
            }
        }

        /// <summary>
        /// Only three filter types are handled. Any other object type writes no count and still
        /// returns true.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            try
            {
                // Each type reports a count of 1 rather than the real number of objects.
                if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.Dataset)
                    ReadCount(SharedObjectTypeEnum.ObjectType.Dataset, 1);
                else if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.Dashboard)
                    ReadCount(SharedObjectTypeEnum.ObjectType.Dashboard, 1);
                else if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.Visualization)
                    ReadCount(SharedObjectTypeEnum.ObjectType.Visualisation, 1);
            }
            catch (Exception ex)
            {
                // ExceptionHandler may be null, in which case the exception is dropped. Either way
                // the count step reports failure.
                ExceptionHandler?.Handle(ex, prefixMessage: null, caption: errorMessageCaption, progressManager: ProgressManager);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the requested type is fetched. An object type with no case leaves the list empty
        /// and still returns a successful result.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            List<ObjectSynchronizationObject> synchronizationObjects = new();
            try
            {
                switch (query.ObjectType)
                {
                    case FilterObjectTypeEnum.FilterObjectType.Dataset:
                        // Redash queries are imported as datasets, so the Dataset filter type maps
                        // to the query list.
                        synchronizationObjects.AddRange(GetDatasets());
                        break;
                    case FilterObjectTypeEnum.FilterObjectType.Dashboard:
                        synchronizationObjects.AddRange(GetDashboards());
                        break;
                    case FilterObjectTypeEnum.FilterObjectType.Visualization:
                        synchronizationObjects.AddRange(GetVisualisations());
                        break;
                }
                // A cancel during collection discards everything gathered and reports failure.
                if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                {
                    return new ObjectsSynchronizationResult(false);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, prefixMessage: null, caption: errorMessageCaption, progressManager: ProgressManager);

                return new ObjectsSynchronizationResult(false);
            }

            return new ObjectsSynchronizationResult(true, synchronizationObjects);
        }

        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<ColumnSynchronizationObject> synchronizationColumns = new();
            try
            {
                // Columns of all three kinds are gathered in one pass, whatever the query argument
                // says. If any kind throws, the columns already gathered are dropped and failure
                // is returned.
                synchronizationColumns.AddRange(GetDatasetsColumns());
                synchronizationColumns.AddRange(GetVisualizationsColumns());
                synchronizationColumns.AddRange(GetDashboardsColumns());
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, prefixMessage: null, caption: errorMessageCaption, progressManager: ProgressManager);

                return new ColumnsSynchronizationResult(false);
            }

            return new ColumnsSynchronizationResult(true, synchronizationColumns);
        }

        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            // Each filter below is lazy and runs again every time the lineage builders enumerate
            // it, for example on each FirstOrDefault over the queries.
            List<DataProcessRow> dataProcessRows = new();
            // Only rows whose synchronize state is New take part in lineage, so objects that
            // already existed get no new processes here.
            var visualizationsObjectRows = SynchronizeParameters.ImportDatabaseRow.TableRows
                .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Visualization &&
                    x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New);
            var dashboardObjectRows = SynchronizeParameters.ImportDatabaseRow.TableRows
                .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Report &&
                    x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New);
            var queriesObjectRows = SynchronizeParameters.ImportDatabaseRow.TableRows
                .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Query &&
                    x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New);
            try
            {
                // Both this step and the next match rows against the fetched Visualizations and
                // Dashboards lists, so reading them here can start a server fetch if earlier steps
                // did not.
                dataProcessRows.AddRange(GetQueryToVisualizationLineages(queriesObjectRows, visualizationsObjectRows, cancellationToken));
                dataProcessRows.AddRange(GetVisualizationToDashboardLineages(visualizationsObjectRows, dashboardObjectRows, cancellationToken));
                // The three lineage kinds are built one after another. Any exception in them is
                // swallowed, so the rows collected before the failure are still returned.
                dataProcessRows.AddRange(GetExternalLineages(queriesObjectRows, cancellationToken));
            }
            catch (Exception)
            {
            }

            // The list is returned even after an exception, so a caller cannot tell from it
            // whether a lineage step failed.
            return dataProcessRows;
        }

        /// <summary>
        /// Builds one linked source row for each data source on the server. Rows carry the import
        /// row's id, an automatic user type, a dialect derived from the source type and the source
        /// options as connection details.
        /// </summary>
        public override List<LinkedSourceRow> GetLinkedSources()
        {
            List<LinkedSourceRow> linkedSources = new();

            // The key pairs are computed once and reused for every data source in the loop.
            var dbHostPairs = RedashSynchronizationHelper.GetDbHostPairs(dbNames, hosts);
            // Every documented database is loaded once here, so each data source is matched
            // against the same in-memory list.
            DataLineageContext context = new() { DatabasesList = App.StaticData.UnitOfWork.Database.GetData() };

            foreach (var redashLinkedSource in LinkedSources)
            {
                // Data sources are only read when the import row already has an id, because the
                // linked source row is tied to that id.
                if (redashLinkedSource != null && SynchronizeParameters.ImportDatabaseRow.Id != null)
                {
                    var connectionDetails = RedashSynchronizationHelper.GetConnectionDetailsFromOptions(
                        redashLinkedSource.Options, dbHostPairs);
                    // The first documented database that matches the host and database name in the
                    // data source options becomes the source database. If none matches, it stays
                    // null or default.
                    var documentationIds = LinkedSourcesHelper.GetDocumentationsIds(context.DatabasesList, connectionDetails);

                    // Its return value is not kept, so whatever it does acts on the cached data
                    // source object, which is the same object later passed to the SQL parser.
                    RedashSynchronizationHelper.DeleteEmptyProperties(redashLinkedSource);
                    LinkedSourceRow linkedSourceRow = new(redashLinkedSource.Name,
                        SynchronizeParameters.ImportDatabaseRow.IdValue, UserTypeEnum.UserType.Automatic,
                        sqlDialect: RedashSynchronizationHelper.GetSqlLanguage(redashLinkedSource.Type),
                        connectionDetails: RedashSynchronizationHelper.GetPropertiesOfDataSource(redashLinkedSource.Options),
                        externalId: redashLinkedSource.Id.ToString(),
                        sourceDatabaseId: documentationIds.FirstOrDefault());
                    // Sensitive properties are removed before the row is returned.
                    linkedSources.Add(LinkedSourcesHelper.RemoveSensitiveData(linkedSourceRow));
                }
            }

            return linkedSources;
        }

        /// <summary>
        /// Sets LinkedSourceId in place on the query rows passed in and returns nothing. External
        /// lineage later reads this field to find the source database.
        /// </summary>
        public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
        {
            // Each query searches the whole row list, so the work grows with the number of queries
            // times the number of rows.
            foreach (var query in Queries)
            {
                // redash object row
                var objectRowQuery = objects.FirstOrDefault(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Query
                    && x.ExternalId == query.Id.ToString());

                // Queries without a data source id, or not among the given dataset rows, keep
                // their current linked source. If the resolver finds no local id, the linked
                // source is set to null.
                if (objectRowQuery != null && !string.IsNullOrEmpty(query.DataSourceId))
                {
                    int? localLinkedSourceId = linkedSourceIdResolver.FindIdByExternalId(query.DataSourceId);
                    objectRowQuery.LinkedSourceId = localLinkedSourceId;
                }
            }
        }

        /// <summary>
        /// Returns dataset objects for queries that pass the filter. When the cancel flag is
        /// raised, the result is whatever was collected so far, which GetObjects then discards.
        /// </summary>
        private IEnumerable<ObjectSynchronizationObject> GetDatasets()
        {
            ConcurrentBag<ObjectSynchronizationObject> synchronizationObjects = new();

            // Each import loop has a parallel and a sequential form, chosen by configuration.
            // Results go into ConcurrentBags, so the order is not kept in the parallel form.
            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                // Queries is read here, so the first call fetches query results, queries and
                // visualizations before the loop starts.
                Parallel.ForEach(Queries, cachedParallelOptions,
                    (query, state) =>
                    {
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            // Break does not leave the current iteration, so this item is still
                            // processed. The cancel check inside GetSingleDataset is what turns it
                            // into null.
                            state.Break();
                        }
                        var synchronizationDataset = GetSingleDataset(query);
                        if (synchronizationDataset != null)
                        {
                            synchronizationObjects.Add(synchronizationDataset);
                        }
                    });
            }
            else
            {
                // The sequential form stops at the first cancelled check, and items after it are
                // not visited.
                foreach (var query in Queries)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        break;
                    }

                    var synchronizationDataset = GetSingleDataset(query);
                    if (synchronizationDataset != null)
                    {
                        synchronizationObjects.Add(synchronizationDataset);
                    }
                }
            }
            return synchronizationObjects;
        }

        /// <summary>
        /// The filter check and the cancel check run again for each item, so an item reached after
        /// a cancel still yields nothing.
        /// </summary>
        private ObjectSynchronizationObject GetSingleDataset(Query query)
        {
            if (SynchronizeParameters.IsObjectFilteredOut(query.Name, FilterObjectTypeEnum.FilterObjectType.Dataset) || SynchronizeParameters.DbSynchLocker.IsCanceled)
                return null;
            // Custom field data is requested again for each object, and the import's database name
            // is attached to it.
            var dataset = new ObjectSynchronizationForRedashObject(query, GetCustomFieldsData(), SynchronizeParameters.DatabaseName);

            return dataset;
        }

        /// <summary>
        /// Same pattern as GetDatasets, over dashboards, using the dashboard filter type on the
        /// dashboard name.
        /// </summary>
        private IEnumerable<ObjectSynchronizationObject> GetDashboards()
        {
            ConcurrentBag<ObjectSynchronizationObject> synchronizationObjects = new();

            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                Parallel.ForEach(Dashboards, cachedParallelOptions,
                (obj, state) =>
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        state.Break();
                    }
                    var dash = GetSingleDashboard(obj);
                    if (dash != null)
                    {
                        synchronizationObjects.Add(dash);
                    }
                });
            }
            else
            {
                foreach (var obj in Dashboards)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        break;
                    }

                    var dash = GetSingleDashboard(obj);
                    if (dash != null)
                    {
                        synchronizationObjects.Add(dash);
                    }
                }
            }
            return synchronizationObjects;
        }

        /// <summary>
        /// Filtered by the dashboard's own name. Nothing else about the dashboard is checked before
        /// it is wrapped.
        /// </summary>
        private ObjectSynchronizationObject GetSingleDashboard(Dashboard dashboard)
        {
            if (SynchronizeParameters.IsObjectFilteredOut(dashboard.Name, FilterObjectTypeEnum.FilterObjectType.Dashboard) || SynchronizeParameters.DbSynchLocker.IsCanceled)
                return null;

            var dash = new ObjectSynchronizationForRedashObject(dashboard, GetCustomFieldsData(), SynchronizeParameters.DatabaseName);

            return dash;
        }

        /// <summary>
        /// Same pattern as GetDatasets, over the visualizations returned with the queries.
        /// </summary>
        private IEnumerable<ObjectSynchronizationObject> GetVisualisations()
        {
            ConcurrentBag<ObjectSynchronizationObject> synchronizationObjects = new();

            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                Parallel.ForEach(Visualizations, cachedParallelOptions,
                    (obj, state) =>
                    {
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            state.Break();
                        }
                        var visualisation = GetSingleVisualisation(obj);
                        if (visualisation != null)
                        {
                            synchronizationObjects.Add(visualisation);
                        }
                    });
            }
            else
            {
                foreach (var obj in Visualizations)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        break;
                    }

                    var visualisation = GetSingleVisualisation(obj);
                    if (visualisation != null)
                    {
                        synchronizationObjects.Add(visualisation);
                    }
                }
            }
            return synchronizationObjects;
        }

        private ObjectSynchronizationObject GetSingleVisualisation(VisualizationObject visualisation)
        {
            // Visualizations are filtered by "QueryName.Name", so a filter has to name the query
            // as well as the visualization.
            if (SynchronizeParameters.IsObjectFilteredOut(visualisation.QueryName + "." + visualisation.Name, FilterObjectTypeEnum.FilterObjectType.Visualization) || SynchronizeParameters.DbSynchLocker.IsCanceled)
                return null;

            // The visualization is wrapped whole, and its external id is set by the
            // synchronization object.
            var vis = new ObjectSynchronizationForRedashObject(visualisation, GetCustomFieldsData(), SynchronizeParameters.DatabaseName);

            return vis;
        }

        /// <summary>
        /// Uses the same dataset filter as GetSingleDataset, so columns are built only for queries
        /// that are also kept as objects.
        /// </summary>
        private IEnumerable<ColumnSynchronizationObject> GetDatasetsColumns()
        {
            ConcurrentBag<ColumnSynchronizationObject> synchronizationColumns = new();
            // The getter builds the bags before it returns, so this test only decides whether to
            // return the empty array once the fetch is done.
            if (Queries == null)
            {
                return Array.Empty<ColumnSynchronizationObject>();
            }

            // GetDatasetColumns checks cancel for each column, so a cancel during a query's
            // columns drops that query's columns.
            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                Parallel.ForEach(Queries, cachedParallelOptions, (query, state) =>
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        state.Break();
                    }

                    if (!SynchronizeParameters.IsObjectFilteredOut(query.Name, FilterObjectTypeEnum.FilterObjectType.Dataset))
                    {
                        synchronizationColumns.AddRange(GetDatasetColumns(query));
                    }
                });
            }
            else
            {
                foreach (var query in Queries)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        break;
                    }

                    if (!SynchronizeParameters.IsObjectFilteredOut(query.Name, FilterObjectTypeEnum.FilterObjectType.Dataset))
                    {
                        synchronizationColumns.AddRange(GetDatasetColumns(query));
                    }
                }
            }

            return synchronizationColumns;
        }

        /// <summary>
        /// Returns the columns of one query, ranked from 1 in the order the server or the parser
        /// lists them. An empty list means either no columns or a cancel.
        /// </summary>
        private List<ColumnSynchronizationObject> GetDatasetColumns(Query query)
        {
            // The matching result must belong to this query and be its latest result. If no such
            // result exists or it has no source, the columns are derived by parsing the query's
            // SQL instead.
            var queryResult = QueryResults.FirstOrDefault(x => x.Result?.ResultId == query.LatestQueryDataId && x.Result?.Id == query.Id);
            
            if (queryResult?.Result?.Source == null)
            {
                return GetColumnsFromParsing(query);
            }
            else
            {
                // Reached only when Source is set, so Result is known to be non-null here.
                var redashColumns = queryResult.Result?.Data?.Columns;
                // A result with a source but no columns gives no columns. The code does not fall
                // back to parsing in that case.
                if (redashColumns.IsNullOrEmpty())
                {
                    return new();
                }

                // rank is the column orders in query, the numeration starts from 1
                var rank = 1;
                List<ColumnSynchronizationObject> list = new();
                foreach (var column in redashColumns)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        return new();
                    }

                    // The query id as text becomes the column's parent external id, which ties
                    // these columns to the dataset object.
                    var redashColumnSynchronization = new ColumnSynchronizationForRedashObject(new RedashColumn(column, query.Id.ToString(), rank++), GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name, IsDbVersionWithLimit);
                    list.Add(redashColumnSynchronization);
                }

                return list;
            }
        }

        /// <summary>
        /// Same structure as GetDatasetsColumns, filtered by the "QueryName.Name" key used for
        /// visualization objects.
        /// </summary>
        private IEnumerable<ColumnSynchronizationObject> GetVisualizationsColumns()
        {
            if (Visualizations == null)
            {
                return Array.Empty<ColumnSynchronizationObject>();
            }

            ConcurrentBag<ColumnSynchronizationObject> synchronizationColumns = new();

            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                Parallel.ForEach(Visualizations, cachedParallelOptions,
                    (visualisation, state) =>
                    {
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            state.Break();
                        }
                        if (!SynchronizeParameters.IsObjectFilteredOut(visualisation.QueryName + "." + visualisation.Name, FilterObjectTypeEnum.FilterObjectType.Visualization))
                        {
                            synchronizationColumns.AddRange(GetVisualizationColumns(visualisation));
                        }
                    });
            }
            else
            {
                foreach (var visualisation in Visualizations)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        break;
                    }

                    if (!SynchronizeParameters.IsObjectFilteredOut(visualisation.QueryName + "." + visualisation.Name, FilterObjectTypeEnum.FilterObjectType.Visualization))
                    {
                        synchronizationColumns.AddRange(GetVisualizationColumns(visualisation));
                    }
                }
            }
            return synchronizationColumns;
        }

        /// <summary>
        /// Builds the columns a visualization shows, ranked from 1, under the visualization's
        /// external id.
        /// </summary>
        private List<ColumnSynchronizationObject> GetVisualizationColumns(VisualizationObject visualization)
        {
            List<ColumnSynchronizationObject> list = new();
            var rank = 1;

            // This external id is also used by AddVisualizationProcess to find the fetched
            // visualization that belongs to an import row, so both places must build it the same
            // way.
            var parentExternalId = RedashSynchronizationHelper.GetVisualizationExternalId(visualization);

            // A visualization without its own columns takes the parsed columns of its query,
            // recorded under the visualization's external id.
            if (!visualization.Columns.Any())
            {
                return GetColumnsFromParsing(visualization.QueryId, parentExternalId);
            }

            foreach (var column in visualization.Columns)
            {
                // The fourth argument is 1 here, while the dashboard copies of the same columns
                // pass 2.
                var redashColumn = new RedashColumn(column, parentExternalId, rank++, 1);
                if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                {
                    return new();
                }

                var columnSynchronization = new ColumnSynchronizationForRedashObject(redashColumn, GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name, IsDbVersionWithLimit);
                list.Add(columnSynchronization);
            }

            return list;
        }

        /// <summary>
        /// A null query id matches no query, so it gives an empty list, as does an id with no
        /// fetched query.
        /// </summary>
        private List<ColumnSynchronizationObject> GetColumnsFromParsing(int? queryId, string externalId)
        {
            var query = Queries.Where(x => x.Id == queryId).FirstOrDefault();
            if (query == null)
            {
                return new();
            }

            return GetColumnsFromParsing(query, externalId);
        }

        /// <summary>
        /// Parses a query's SQL, with the data sources given for context, and turns each result
        /// column of each query statement into a column. The external id defaults to the query id,
        /// and callers pass a different one when the columns belong to a visualization.
        /// </summary>
        private List<ColumnSynchronizationObject> GetColumnsFromParsing(Query query, string externalId = null)
        {
            var list = new List<ColumnSynchronizationObject>();
            // Read once here, because it is used as the owner name for every column built in the
            // loop.
            string name = SynchronizeParameters.ImportDatabaseRow.Name;
            try
            {
                // Any exception from parsing or building columns is caught below and gives an
                // empty list, so a query whose SQL cannot be parsed has no columns and no error is
                // reported.
                var statements = RedashRegexHelper.GetQueriesParametersStatments(query, LinkedSources);
                if (statements.IsNullOrEmpty())
                {
                    return new();
                }

                // rank is the column orders in query, the numeration starts from 1
                var rank = 1;
                foreach (var item in statements)
                {
                    // Only statements that are queries contribute result columns. The rank keeps
                    // counting across statements, so two SELECTs with 2 and 3 columns give ranks 1
                    // to 5.
                    if ((item is Parsers.Domain.Statements.Query q))
                        foreach (Column column in q.ResultColumns)
                        {
                            // A column whose name the parser leaves empty or null is passed on as
                            // it is.
                            var redashColumn = new RedashColumn(column.Name, externalId ?? query.Id.ToString(), rank++);

                            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                            {
                                return new();
                            }

                            var redashColumnSynchronization = new ColumnSynchronizationForRedashObject(redashColumn, GetCustomFieldsData(), name, IsDbVersionWithLimit);
                            list.Add(redashColumnSynchronization);
                        }
                }

                return list;
            }
            catch (Exception)
            {
                // Returning an empty list here, rather than rethrowing, keeps a single unparsable
                // query from failing GetColumns for every object.
                return new();
            }
        }

        /// <summary>
        /// Unlike the other two column collectors, this one also returns early when the dashboard
        /// bag is empty, not only when it is null.
        /// </summary>
        private IEnumerable<ColumnSynchronizationObject> GetDashboardsColumns()
        {
            if (Dashboards.IsNullOrEmpty())
            {
                return Array.Empty<ColumnSynchronizationObject>();
            }

            ConcurrentBag<ColumnSynchronizationObject> synchronizationColumns = new();

            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                Parallel.ForEach(Dashboards, cachedParallelOptions, (dashboard, state) =>
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        state.Break();
                    }

                    if (!SynchronizeParameters.IsObjectFilteredOut(dashboard.Name, FilterObjectTypeEnum.FilterObjectType.Dashboard))
                    {
                        synchronizationColumns.AddRange(GetDashboardColumns(dashboard));
                    }
                });
            }
            else
            {
                foreach (var dashboard in Dashboards)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        break;
                    }

                    if (!SynchronizeParameters.IsObjectFilteredOut(dashboard.Name, FilterObjectTypeEnum.FilterObjectType.Dashboard))
                    {
                        synchronizationColumns.AddRange(GetDashboardColumns(dashboard));
                    }
                }
            }
            return synchronizationColumns;
        }

        /// <summary>
        /// Builds one column for each widget on the dashboard, in widget order, plus the columns of
        /// each widget's visualization nested beneath it.
        /// </summary>
        private List<ColumnSynchronizationObject> GetDashboardColumns(Dashboard dashboard)
        {
            List<ColumnSynchronizationObject> columns = new();
            // The slug is the dashboard's external id, and it is also what AddDashboardProcess
            // uses to find the dashboard for an import row.
            string parentExternalId = dashboard.Slug;
            var rank = 1;
            // Read once for the whole dashboard and passed to the nested builder as the owner
            // name.
            var name = SynchronizeParameters.ImportDatabaseRow.Name;
            if (dashboard.Widgets.IsNullOrEmpty())
            {
                return new();
            }
            foreach (var widget in dashboard.Widgets)
            {
                if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                {
                    return new();
                }

                // A widget without a visualization, for example a text box, still takes a column
                // slot on the dashboard. It is built from the constant 1 and the next rank.
                if (widget.Widget == null)
                {
                    var redashColumnSynchronization = new ColumnSynchronizationForRedashObject(new RedashColumn(1, parentExternalId, rank++), GetCustomFieldsData(), name, IsDbVersionWithLimit);
                    columns.Add(redashColumnSynchronization);
                }
                else
                {
                    // A widget whose visualization is not among the fetched visualizations adds
                    // nothing and does not use up a rank, so later widgets shift down by one.
                    var visualization = Visualizations.FirstOrDefault(x => x.Id == widget.Widget.Id);
                    if (visualization != null)
                    {
                        // The widget column's external id is "dashboardSlug:visualizationId". Its
                        // child columns use it as their parent.
                        string visualizationId = $"{parentExternalId}:{widget.Widget.Id}";
                        // The same name is the parent name of the nested columns, so the widget
                        // column and its children show one label.
                        string name1 = RedashSynchronizationHelper.GetWidgetName(visualization);

                        var redashColumnSynchronization = new ColumnSynchronizationForRedashObject(
                            new RedashColumn(
                                name: name1,
                                type: visualization.Type,
                                subtype: visualization.Subtype,
                                level: 1,
                                externalId: visualizationId,
                                dashboardId: parentExternalId,
                                position: rank++
                                ),
                            GetCustomFieldsData(),
                            name,
                            IsDbVersionWithLimit);

                        columns.Add(redashColumnSynchronization);
                        // The dashboard slug fills dashboardId and the widget column's id fills
                        // parentExternalId.
                        columns.AddRange(GetVisualizationColumnsForDashboard(visualization.Columns, parentExternalId, visualizationId, name1, name));
                    }
                }
            }

            return columns;
        }

        /// <summary>
        /// Get columns for visualization, which is on dashboards
        /// </summary>
        private List<ColumnSynchronizationObject> GetVisualizationColumnsForDashboard(List<VisualizationObjectColumn> columns, string dashboardId, string parentExternalId, string parentName, string importRowName)
        {
            // Returns a visualization's columns as they appear under a widget. The dashboard slug
            // is their dashboardId and the widget column's external id is their parent.
            List<ColumnSynchronizationObject> list = new();

            // Ranks restart at 1 for every widget, so each widget's child columns are numbered on
            // their own.
            var rank = 1;

            foreach (var column in columns)
            {
                if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                {
                    return new();
                }

                // dashboard columns for visualization are 3rd level - TableDashboard and ColumnWidgetVisualisation
                var redashColumnSynchronization = new ColumnSynchronizationForRedashObject(new RedashColumn(column, dashboardId, rank++, 2, parentExternalId, parentName), GetCustomFieldsData(), importRowName, IsDbVersionWithLimit);
                // A cancel in the middle of the loop throws away this widget's children, but the
                // caller has already added the widget column itself.
                list.Add(redashColumnSynchronization);
            }

            return list;
        }

        /// <summary>
        /// Builds one process for each new visualization row whose query was also imported as new
        /// in this run. The inputs are the lazy row filters from GetDataLineage.
        /// </summary>
        private IEnumerable<DataProcessRow> GetQueryToVisualizationLineages(IEnumerable<ObjectRow> queries, IEnumerable<ObjectRow> visualizations, CancellationToken cancellationToken)
        {
            ConcurrentBag<DataProcessRow> dataProcessRows = new();

            // if there are no queries or visualizations in import, skip
            if (queries.IsNullOrEmpty() || visualizations.IsNullOrEmpty())
            {
                return dataProcessRows;
            }

            // One unit of work serves every iteration, including the parallel ones, and it is
            // disposed only after the loop has finished.
            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                if (!ConfigHelper.BlockParallelDataLineageImport())
                {
                    Parallel.ForEach(visualizations, cachedParallelOptions,
                        (visualization, state) =>
                        {
                            if (cancellationToken.IsCancellationRequested)
                            {
                                state.Break();
                            }

                            AddVisualizationProcess(visualization, dataProcessRows, queries, unitOfWork);
                        });
                }
                else
                {
                    foreach (var visualization in visualizations)
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            break;
                        }

                        AddVisualizationProcess(visualization, dataProcessRows, queries, unitOfWork);
                    }
                }

                // The bag is returned from inside the using block, so the unit of work is disposed
                // after the return value has been produced.
                return dataProcessRows;
            }
        }

        /// <summary>
        /// Adds at most one process for the visualization row. The process has the query row as its
        /// inflow and the visualization row as its outflow, and its column flows come from
        /// GetQueryColumnFlows.
        /// </summary>
        private void AddVisualizationProcess(ObjectRow visualization, ConcurrentBag<DataProcessRow> dataProcessRows, IEnumerable<ObjectRow> queries, IUnitOfWork unitOfWork)
        {
            // The process is built before the lookups, but it is added only if both the
            // visualization and its query are found.
            var visDataProcessRow = new DataProcessRow(
                new SynchronizationDataProcessObject(visualization, "Default process"))
            {
                LineageSource = LineageSourceEnum.LineageSource.RedashDataset,
            };
            // The visualization row is matched back to the fetched visualization through the same
            // external id helper used when its columns were built. If no fetched visualization
            // matches, nothing is added for this row.
            var visObject = Visualizations.FirstOrDefault(x => RedashSynchronizationHelper.GetVisualizationExternalId(x) == visualization.ExternalId);
            if (visObject == null)
            {
                return;
            }

            // The query is looked up among the new dataset rows of this import by its external id,
            // which is the query id as text. If the query was not imported as new, no lineage is
            // created.
            var queryObject = queries.FirstOrDefault(x => x.ExternalId == visObject.QueryId.ToString());

            if (queryObject == null)
            {
                return;
            }

            var visDataFlowRowFromQuery = new DataFlowRow(
                visDataProcessRow,
                new SynchronizationDataFlowObject(
                    dataObjectRow: queryObject,
                    direction: FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
            {
                LineageSource = visDataProcessRow.LineageSource,
            };
            visDataProcessRow.InflowRows.Add(visDataFlowRowFromQuery);

            // This is always true, because an inflow was added on the line above.
            if (visDataProcessRow.InflowRows.Any())
            {
                var visDataFlowRowToVisualization = new DataFlowRow(
                    visDataProcessRow,
                    new SynchronizationDataFlowObject(
                        dataObjectRow: visualization,
                        direction: FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)))
                {
                    LineageSource = visDataProcessRow.LineageSource,
                };
                visDataProcessRow.OutflowRows.Add(visDataFlowRowToVisualization);

                // There is exactly one inflow and one outflow at this point, so the zip runs once
                // and pairs the query with the visualization.
                foreach (var (dataFlowRowIn, dataFlowRowOut) in visDataProcessRow.InflowRows.Zip(visDataProcessRow.OutflowRows,
                                (a, b) => (a, b)))
                {
                    visDataProcessRow.Columns.AddRange(GetQueryColumnFlows(dataFlowRowIn, dataFlowRowOut, visDataProcessRow, unitOfWork));
                }
            }

            // Progress advances by one for each process added. Visualizations that were skipped do
            // not count.
            dataProcessRows.Add(visDataProcessRow);
            this.ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.LinkingMetadata, 1);
        }

        /// <summary>
        /// Pairs the report columns of the visualization with the table columns of the query.
        /// Either side being empty gives no flows.
        /// </summary>
        private List<DataLineageColumnsFlowRow> GetQueryColumnFlows(DataFlowRow dataFlowRowIn, DataFlowRow dataFlowRowOut, DataProcessRow dataProcess, IUnitOfWork unitOfWork)
        {
            // Both column lists are cached per object id. This method is reached from inside
            // Parallel.ForEach, so the caches are concurrent dictionaries.
            var columnsIn = GetTableColumnsForLineageCache(dataFlowRowIn.ObjectId, unitOfWork);
            var columnsOut = GetReportColumnsForLineage(dataFlowRowOut.ObjectId, unitOfWork);

            // The cached lists are shared by later calls and are only read here, never changed.
            if (columnsOut.IsNullOrEmpty() || columnsIn.IsNullOrEmpty())
            {
                return new();
            }

            // Only the outflow side is walked, so a query column that no visualization column uses
            // gets no flow.
            var flows = new List<DataLineageColumnsFlowRow>();
            foreach (var columnOut in columnsOut)
            {
                // Columns are matched by exact name. Outflow columns with no same-named query
                // column get no flow, and if two query columns share a name only the first is
                // used.
                var columnIn = columnsIn.FirstOrDefault(x => x.Name == columnOut.Name);
                if (columnIn != null)
                {
                    var dataLineageColumnsFlowRow = new DataLineageColumnsFlowRow(null)
                    {
                        RowState = ManagingRowsEnum.ManagingRows.New,
                        InflowRow = dataFlowRowIn,
                        InflowColumnId = columnIn.ColumnId,
                        InflowColumnName = columnIn.Name,
                        InflowColumnPath = columnIn.Path,
                        InflowColumnType = SharedObjectTypeEnum.TypeToString(ObjectType.Column),
                        OutflowRow = dataFlowRowOut,
                        OutflowColumnId = columnOut.ColumnId,
                        OutflowColumnName = columnOut.Name,
                        OutflowColumnPath = columnOut.Path,
                        OutflowColumnType = SharedObjectTypeEnum.TypeToString(ObjectType.Column),
                        Source = UserTypeEnum.UserType.Automatic,
                        LineageSource = dataProcess.LineageSource,
                        ProcessRow = dataProcess,
                    };
                    flows.Add(dataLineageColumnsFlowRow);
                }
            }
            return flows;
        }

        /// <summary>
        /// Builds one process for each new dashboard row that has at least one widget whose
        /// visualization row is also new in this import.
        /// </summary>
        private IEnumerable<DataProcessRow> GetVisualizationToDashboardLineages(IEnumerable<ObjectRow> visualizations, IEnumerable<ObjectRow> dashboards, CancellationToken cancellationToken)
        {
            ConcurrentBag<DataProcessRow> dataProcessRows = new();

            if (visualizations.IsNullOrEmpty() || dashboards.IsNullOrEmpty())
            {
                return dataProcessRows;
            }

            // As in the visualization step, one unit of work is shared by all iterations, and it
            // is read from concurrently in the parallel form.
            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                if (!ConfigHelper.BlockParallelDataLineageImport())
                {
                    Parallel.ForEach(dashboards, cachedParallelOptions,
                        (dashboard, state) =>
                        {
                            if (cancellationToken.IsCancellationRequested)
                            {
                                state.Break();
                            }


                            AddDashboardProcess(dashboard, dataProcessRows, visualizations, unitOfWork);
                        });
                }
                else
                {
                    foreach (var dashboard in dashboards)
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            break;
                        }


                        AddDashboardProcess(dashboard, dataProcessRows, visualizations, unitOfWork);
                    }
                }

                return dataProcessRows;
            }
        }

        /// <summary>
        /// Collects one inflow for each matched widget visualization and a single outflow to the
        /// dashboard row, then attaches column flows for each inflow.
        /// </summary>
        private void AddDashboardProcess(ObjectRow dashboard, ConcurrentBag<DataProcessRow> dataProcessRows, IEnumerable<ObjectRow> visualizations, IUnitOfWork unitOfWork)
        {
            var dashDataProcessRow = new DataProcessRow(
                new SynchronizationDataProcessObject(dashboard, "Default process"))
            {
                LineageSource = LineageSourceEnum.LineageSource.RedashDashboard,
            };

            // Import rows hold the dashboard slug as their external id, so the fetched dashboard
            // is found by slug.
            var dashObject = Dashboards.FirstOrDefault(x => x.Slug == dashboard.ExternalId);

            // FirstOrDefault returns null when no fetched dashboard has this slug. In that case,
            // as for a dashboard without widgets, nothing is added for this row.
            if (dashObject?.Widgets == null)
            {
                return;
            }

            // Widgets with no visualization, which get a column in GetDashboardColumns, are
            // skipped here because they have no visualization row to flow from.
            foreach (var widget in dashObject.Widgets)
            {
                if (widget.Widget == null)
                {
                    continue;
                }

                // A visualization row's external id is "queryId:visualizationId", so the widget's
                // query id and its own id rebuild it. A widget of visualization 7 on query 12
                // matches external id "12:7".
                var visualization = visualizations.FirstOrDefault(x => x.ExternalId == $"{widget.Widget.Query.Id}:{widget.Widget.Id}");
                if (visualization == null)
                {
                    continue;
                }

                // If the same visualization sits on the dashboard twice, it gets two inflow rows
                // from the same visualization row.
                var dashDataFlowRowFromViz = new DataFlowRow(
                    dashDataProcessRow,
                    new SynchronizationDataFlowObject(
                        dataObjectRow: visualization,
                        direction: FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                {
                    LineageSource = dashDataProcessRow.LineageSource,
                };
                dashDataProcessRow.InflowRows.Add(dashDataFlowRowFromViz);
            }

            // A dashboard with no matched widget gets no process and does not move the progress
            // counter.
            if (dashDataProcessRow.InflowRows.Any())
            {
                var dashDataFlowRowToDash = new DataFlowRow(
                    dashDataProcessRow,
                    new SynchronizationDataFlowObject(
                        dataObjectRow: dashboard,
                        direction: FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)))
                {
                    LineageSource = dashDataProcessRow.LineageSource,
                };
                dashDataProcessRow.OutflowRows.Add(dashDataFlowRowToDash);

                // Each matched widget's visualization flows into the one outflow to the dashboard.
                foreach (var dataFlowRowIn in dashDataProcessRow.InflowRows)
                {
                    dashDataProcessRow.Columns.AddRange(GetDashboardColumnFlows(dataFlowRowIn, dashDataFlowRowToDash, dashDataProcessRow, unitOfWork));
                }

                // One process a dashboard, added once with all its matched widgets' inflows.
                dataProcessRows.Add(dashDataProcessRow);
                this.ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.LinkingMetadata, 1);
            }
        }

        /// <summary>
        /// Matches every nested column of the dashboard against the visualization's columns, using
        /// both name and external id parts. The result can be empty.
        /// </summary>
        private List<DataLineageColumnsFlowRow> GetDashboardColumnFlows(DataFlowRow dataFlowRowIn, DataFlowRow dataFlowRowOut, DataProcessRow dataProcess, IUnitOfWork unitOfWork)
        {
            var columnsIn = unitOfWork.Report.GetColumns(dataFlowRowIn.ObjectId, true);
            var columnsOut = unitOfWork.Report.GetColumns(dataFlowRowOut.ObjectId, true);
            var flows = new List<DataLineageColumnsFlowRow>();

            // Both column lists are read fresh from the unit of work rather than the lineage
            // caches, so each dashboard process queries the report columns of the visualization
            // and of the dashboard again.
            foreach (var column in columnsOut)
            {
                // column.ParentExternalId != null to skip first level columns (dashboard)
                if (column.ParentExternalId != null)
                {
                    // An outflow column matches an inflow column only when the names are equal and
                    // the middle part of the inflow column's external id equals the middle part of
                    // the outflow column's parent external id. Names alone could pair columns of
                    // two visualizations that share a column name.
                    var columnIn = columnsIn.Where(x => x.Name == column.Name && RedashSynchronizationHelper.GetMiddleSubstring(x.ExternalId) == RedashSynchronizationHelper.GetMiddleSubstring(column.ParentExternalId)).FirstOrDefault();
                    if (columnIn != null)
                    {
                        var dataLineageColumnsFlowRow = new DataLineageColumnsFlowRow(null)
                        {
                            RowState = ManagingRowsEnum.ManagingRows.New,
                            InflowRow = dataFlowRowIn,
                            InflowColumnId = columnIn.ColumnId,
                            InflowColumnName = columnIn.Name,
                            InflowColumnPath = columnIn.Path,
                            InflowColumnType = SharedObjectTypeEnum.TypeToString(ObjectType.Column),
                            OutflowRow = dataFlowRowOut,
                            OutflowColumnId = column.ColumnId,
                            OutflowColumnName = column.Name,
                            OutflowColumnPath = column.Path,
                            OutflowColumnType = SharedObjectTypeEnum.TypeToString(ObjectType.Column),
                            Source = UserTypeEnum.UserType.Automatic,
                            LineageSource = dataProcess.LineageSource,
                            ProcessRow = dataProcess,
                        };
                        flows.Add(dataLineageColumnsFlowRow);
                    }
                }
            }
            return flows;
        }

        /// <summary>
        /// Builds lineage from source tables into each new query row by running the SQL data flow
        /// generator with the dialect of the query's linked source.
        /// </summary>
        private IEnumerable<DataProcessRow> GetExternalLineages(IEnumerable<ObjectRow> queries, CancellationToken cancellationToken)
        {
            ConcurrentBag<DataProcessRow> dataProcessRows = new();

            if (queries.IsNullOrEmpty())
            {
                return dataProcessRows;
            }

            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                // One lineage cache per call, shared by all queries, so linked sources and
                // databases already looked up are reused across iterations.
                var dataLineageCache = new DataLineageCache(unitOfWork);

                if (!ConfigHelper.BlockParallelDataLineageImport())
                {
                    Parallel.ForEach(queries, cachedParallelOptions,
                        (query, state) =>
                        {
                            if (cancellationToken.IsCancellationRequested)
                            {
                                state.Break();
                            }

                            AddQueryProcess(query, dataProcessRows, unitOfWork, dataLineageCache, cancellationToken);
                        });
                }
                else
                {
                    // Only the sequential branch skips queries without a linked source. In the
                    // parallel branch those queries reach AddQueryProcess and return early there,
                    // because no database id is found.
                    foreach (var query in queries.Where(x => x.LinkedSourceId.HasValue))
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            break;
                        }

                        AddQueryProcess(query, dataProcessRows, unitOfWork, dataLineageCache, cancellationToken);
                    }
                }

                return dataProcessRows;
            }
        }

        /// <summary>
        /// Generates processes for a single query row and adds each of them to the shared bag. The
        /// query is skipped when no source database or no dialect can be found.
        /// </summary>
        private void AddQueryProcess(ObjectRow query, ConcurrentBag<DataProcessRow> dataProcessRows, IUnitOfWork unitOfWork, DataLineageCache dataLineageCache,
            CancellationToken cancellationToken)
        {
            // Lineage from source tables needs the linked source to point at a documented
            // database. Without a source database id the query is skipped.
            var linkedSourceObject = dataLineageCache.GetLinkedSource(query.LinkedSourceId);
            // A row without a linked source id, or whose linked source has no database, stops
            // here.
            var databaseID = linkedSourceObject?.SourceDatabaseId;

            if (databaseID is null)
            {
                return;
            }

            SqlLanguage? sqlDialect = null;
            // The database record may be missing. In that case the dialect falls back to the one
            // stored on the linked source.
            DocumentationObject databaseObject = dataLineageCache.GetDatabase(databaseID.Value);

            // The SQL dialect comes from the documented database's type when that type is known.
            // Otherwise it is parsed from the dialect stored on the linked source. If neither
            // yields a dialect, the query is skipped.
            if (databaseObject?.Type != null)
            {
                sqlDialect = DataFlowHelper.GetSqlLanguage(SharedDatabaseTypeEnum.StringToType(databaseObject.Type));
            }
            else
            {
                sqlDialect = SqlDialectHelper.TryParseSqlDialect(linkedSourceObject.SqlDialect);
            }

            if (!sqlDialect.HasValue)
            {
                return;
            }

            // The columns are loaded per query by the id of the import row. This is the same list
            // on every call.
            var columnsForLineageByDatabaseIdList = unitOfWork.Column.GetColumnsForLineageByDatabaseId(SynchronizeParameters.ImportDatabaseRow.Id.Value)?.ToList();

            // The generator gets the import's columns, the linked source's schema and the shared
            // lineage cache, and is created again for each query.
            DataFlowGenerator dataFlowGenerator = new(
                              "SQL Process",
                              columnsForLineageByDatabaseIdList,
                              linkedSourceObject.Schema,
                              SynchronizeParameters.ImportDatabaseRow,
                              dataLineageCache: dataLineageCache);
            // Each call generates flows for a single query.
            DataFlowGenerationResult dataFlowGenerationResult = dataFlowGenerator.Generate(
                new List<ObjectRow> { query },
                sqlDialect.Value,
                cancellationToken,
                ProgressManager);

            // Log objects are created from each query's result before its processes are added.
            DataLineageLogHelper.CreateLogLineageObjects(dataFlowGenerationResult, SynchronizeParameters);

            // Each generated process moves the progress counter by one, so a query can add several
            // steps.
            foreach (DataProcessRow process in dataFlowGenerationResult.GetAllProcesses())
            {
                dataProcessRows.Add(process);
                ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.LinkingMetadata, 1);
            }
        }

        /// <summary>
        /// Redash has no object dependencies here, so the step reports success without returning
        /// anything.
        /// </summary>
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }

        /// <summary>
        /// No relations are read. The result is a success with no rows.
        /// </summary>
        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new RelationsSynchronizationResult(true);
        }

        /// <summary>
        /// No triggers are read. The result is a success with no rows.
        /// </summary>
        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        /// <summary>
        /// No unique constraints are read. The result is a success with no rows.
        /// </summary>
        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new UniqueConstraintsSynchronizationResult(true);
        }

        /// <summary>
        /// No parameters are read, whatever canReadParameters says. The result is a success with no
        /// rows.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }
    }
}
