/*
 * Reads Unity Catalog and pipeline metadata from a Databricks workspace through the Databricks
 * client and turns it into synchronization objects: tables and views, pipelines, columns, primary
 * keys as unique constraints, foreign keys as relations, linked sources from external locations,
 * and data lineage rows. Remote lists are fetched lazily through caching properties and kept for
 * the life of the instance, so the column, relation and unique-constraint steps share one set of
 * full table details. Lineage runs per newly found table. It resolves table upstreams against
 * stored metadata for the same host and file upstreams against tables of the object's linked
 * source. It then builds one process row per matching pipeline, or one default process. Remote
 * calls block on Task.Run(...).Result, so failures usually arrive wrapped in AggregateException,
 * which the shared exception routine unpacks for its message.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Helpers.LinkedSources;
using static Brivitro.App.StaticData;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Import;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Log.Error;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Model.Data.Databricks;
using Brivitro.Model.Helpers;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using Microsoft.Azure.Databricks.Client;
using Microsoft.Azure.Databricks.Client.Models;
using Microsoft.Azure.Databricks.Client.Models.UnityCatalog;
using ColumnInfo = Microsoft.Azure.Databricks.Client.Models.UnityCatalog.ColumnInfo;
using FileInfo = Microsoft.Azure.Databricks.Client.Models.UnityCatalog.FileInfo;
using Table = Microsoft.Azure.Databricks.Client.Models.UnityCatalog.Table;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Parsers.Domain;

namespace Brivitro.App.Data.Databricks
{
    /// <summary>
    /// Databricks implementation of the database synchronizer. Each public override answers one
    /// synchronization step, and the remote lists behind those steps are loaded once per instance
    /// through the lazy properties below. A new instance is therefore needed to see fresh workspace
    /// state.
    /// </summary>
    public class SynchronizeDatabricks : SynchronizeDatabaseQuery, Brivitro.Import.Interfaces.ISynchronizeDatabase
    {
        /// <summary>
        /// Word-bounded match used on three-part table names. "main.information_schema.tables"
        /// matches, but "main.my_information_schema.x" does not, because '_' is a word character
        /// and so leaves no boundary before "information".
        /// </summary>
        private const string INFORMATION_SCHEMA_PATTERN = @"\binformation_schema\b";
        /// <summary>
        /// Page size passed to every paged list call. For example, 60 tables in one schema take
        /// three calls returning 25, 25 and 10.
        /// </summary>
        private const int MAX_RESULTS = 25;
        /// <summary>
        /// Exact schema name compared against Schema.Name, unlike the pattern above, which is
        /// searched inside full names.
        /// </summary>
        private const string INFORMATION_SCHEMA = "information_schema";
        private readonly Brivitro.Import.QueryCommands.SynchronizeDatabricksQueryCommands commands;

        /// <summary>
        /// Repository columns keyed by table ObjectId. It is filled on first request and never
        /// cleared, so columns written to the repository after the first read are not seen by this
        /// instance.
        /// </summary>
        private readonly Dictionary<int, List<Brivitro.Model.Data.Tables.Columns.ColumnObject>> columnsCache = new();
        /// <summary>
        /// Repository tables keyed by catalog name for the synchronized host. Besides caching, its
        /// keys also decide which foreign catalogs are accepted in table column lineage.
        /// </summary>
        private readonly Dictionary<string, List<Model.Data.Tables.Tables.TableByDatabaseIdObject>> catalogsTablesCache = new();

        private List<Schema> schemasList;
        private List<Table> tablesList = null;
        private List<Table> tablesFullInfoList = null;
        private List<Pipeline> pipelinesList = null;
        private List<Pipeline> pipelinesFullInfoList = null;
        private readonly DatabricksDataLineageContainer dataLineageContainer;

        public override Brivitro.Import.QueryCommands.SynchronizeDatabricksQueryCommands Commands => commands;

        /// <summary>
        /// Lazily loaded schema list of the synchronized catalog, with information_schema removed.
        /// It is read by CountObjects.
        /// </summary>
        private List<Schema> SchemasList
        {
            get
            {
                if (schemasList == null)
                {
                    SchemasList = GetDatabricksSchemasList();
                }
                return schemasList;
            }

            set => schemasList = value;
        }

        /// <summary>
        /// Lazily loaded table list built schema by schema from the paged Tables.List call.
        /// GetObjects uses it, so it carries whatever basic fields the list endpoint returns.
        /// </summary>
        private List<Table> TablesList
        {
            get
            {
                if (tablesList == null)
                {
                    TablesList = GetDatabricksTablesList();
                }
                return tablesList;
            }

            set => tablesList = value;
        }

        /// <summary>
        /// Lazily loaded full table details, one Tables.Get call per table summary. Columns and
        /// constraints come from here, and GetColumns, GetRelations and GetUniqueConstraints all
        /// share this one fetch.
        /// </summary>
        private List<Table> TablesFullInfoList
        {
            get
            {
                if (tablesFullInfoList == null)
                {
                    tablesFullInfoList = GetDatabricksFullTableInfoList();
                }

                return tablesFullInfoList;
            }

            set => tablesFullInfoList = value;
        }

        /// <summary>
        /// Lazily loaded pipeline list from the paged Pipelines.List call, without per-pipeline
        /// details. Unlike the other properties it has no setter and takes its connection from
        /// ImportDatabaseRow.
        /// </summary>
        public List<Pipeline> PipelinesList
        {
            get
            {
                if (pipelinesList == null)
                {
                    // The list is assigned before filling, so if filling throws, the partly filled
                    // list stays cached and later reads do not retry.
                    pipelinesList = new List<Pipeline>();
                    var databrics = CommandsWithTimeout.Databricks(SynchronizeParameters.ImportDatabaseRow.Connection);
                    FillDatabricksPipelinesList(databrics, pipelinesList);
                }
                return pipelinesList;
            }
        }

        /// <summary>
        /// Lazily loaded full pipeline details, whose Specification carries the catalog and target
        /// used by GetObjects to select and filter pipelines.
        /// </summary>
        private List<Pipeline> PipelinesFullInfoList
        {
            get
            {
                if (pipelinesFullInfoList == null)
                {
                    pipelinesFullInfoList = GetDatabricksFullPipelineInfoList();
                }

                return pipelinesFullInfoList;
            }

            set => pipelinesFullInfoList = value;
        }

        /// <summary>
        /// Returns repository columns of a table, reading the unit of work only on the first
        /// request for that id. The same list instance is then handed to every later caller, so
        /// callers must not modify it.
        /// </summary>
        public List<Model.Data.Tables.Columns.ColumnObject> GetColumnsCache(int tableId, Brivitro.App.Data.MetadataServer.IUnitOfWork unitOfWork)
        {
            if (!columnsCache.TryGetValue(tableId, out var columns))
            {
                columns = unitOfWork.Column.GetDataByTable(tableId, true).ToList();
                columnsCache[tableId] = columns;
            }
            return columns;
        }

        /// <summary>
        /// Returns repository tables of a catalog on the synchronized host. Calling it registers
        /// the catalog name as a key, which GetTableColumnsLineage later uses to accept upstream
        /// columns from that catalog.
        /// </summary>
        public List<Model.Data.Tables.Tables.TableByDatabaseIdObject> GetCatalogsTablesCache(string catalogName, Brivitro.App.Data.MetadataServer.IUnitOfWork unitOfWork)
        {
            if (!catalogsTablesCache.TryGetValue(catalogName, out var tables))
            {
                tables = unitOfWork.Table.GetTablesByDatabaseHostAndName(SynchronizeParameters.Host, catalogName);
                catalogsTablesCache[catalogName] = tables;
            }
            return tables;
        }

        public SynchronizeDatabricks(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            // Both helpers are built once per synchronizer. The lineage container is reused for
            // every table and by both lineage-related overrides.
            this.commands = new Brivitro.Import.QueryCommands.SynchronizeDatabricksQueryCommands(synchronizeParameters);
            this.dataLineageContainer = new DatabricksDataLineageContainer();
        }

        /// <summary>
        /// Yields an empty list when no client can be made or no catalog name is set, so callers
        /// can iterate without null checks.
        /// </summary>
        private List<Schema> GetDatabricksSchemasList()
        {
            var catalogName = SynchronizeParameters.DatabaseName;
            var connection = SynchronizeParameters.Connection;
            var databrics = CommandsWithTimeout.Databricks(connection);
            if (databrics is null || string.IsNullOrWhiteSpace(catalogName))
            {
                return new List<Schema>();
            }

            // Schemas.List is not paged here, and only the exact name information_schema is
            // removed.
            return Task.Run(() => databrics.UnityCatalog.Schemas.List(catalogName)).Result.Where(schema => schema.Name != INFORMATION_SCHEMA).ToList();
        }

        /// <summary>
        /// Lists schemas again, rather than reading SchemasList, and collects every table page by
        /// page for each schema except information_schema.
        /// </summary>
        private List<Table> GetDatabricksTablesList()
        {
            var catalogName = SynchronizeParameters.DatabaseName;
            var connection = SynchronizeParameters.Connection;
            var databrics = CommandsWithTimeout.Databricks(connection);
            List<Table> tables = new();
            if (databrics is null || string.IsNullOrWhiteSpace(catalogName))
            {
                return tables;
            }

            foreach (var schema in Task.Run(() => databrics.UnityCatalog.Schemas.List(catalogName)).Result)
            {
                // Null schema entries are skipped, so one bad entry does not stop listing the
                // rest.
                if (schema is null || schema.Name == INFORMATION_SCHEMA)
                {
                    continue;
                }

                FillDatabricksTablesList(databrics, tables, catalogName, schema.Name);
            }

            return tables;
        }

        /// <summary>
        /// Collects non-system table summaries across the whole catalog, then fetches each table in
        /// full. That costs one remote call per table on top of the paged summary calls.
        /// </summary>
        private List<Table> GetDatabricksFullTableInfoList()
        {
            List<Table> tables = new();
            var catalogName = SynchronizeParameters.DatabaseName;
            var connection = SynchronizeParameters.Connection;
            var databrics = CommandsWithTimeout.Databricks(connection);
            List<TableSummary> tablesSummaries = new();
            // Unlike the basic table list, a blank catalog name is not caught here and is passed
            // on to the summaries call.
            if (databrics is null)
            {
                return tables;
            }

            FillDatabricksTableSummaries(databrics, catalogName, tablesSummaries);

            foreach (var tableSummary in tablesSummaries)
            {
                // Summaries were already filtered for blank names while filling, so this check
                // only guards against null entries.
                if (string.IsNullOrWhiteSpace(tableSummary?.FullName))
                {
                    continue;
                }

                // A failing Get stops the loop and propagates, wrapped in AggregateException, to
                // the calling step's catch block.
                var table = Task.Run(() => databrics.UnityCatalog.Tables.Get(tableSummary.FullName)).Result;
                tables.Add(table);
            }

            return tables;
        }

        /// <summary>
        /// Appends all pages of one schema's tables to the given list. The first call uses
        /// pageToken, and every later call uses the token returned by the previous page.
        /// </summary>
        private void FillDatabricksTablesList(DatabricksClient databricksClient, List<Table> tables, string catalogName, string schemaName, string pageToken = null)
        {
            if (databricksClient is null || tables is null)
            {
                return;
            }

            // A blank token is normalized to null so the first request asks for the first page
            // rather than sending an empty token.
            if (string.IsNullOrWhiteSpace(pageToken))
            {
                pageToken = null;
            }

            (IEnumerable<Table> tablesResponse, string nextPageToken) =
                    Task.Run(() => databricksClient.UnityCatalog.Tables.List(catalogName, schemaName, MAX_RESULTS, pageToken)).Result;

            // A page with no tables adds nothing, but its next token is still followed.
            if (!(tablesResponse is null))
            {
                tables.AddRange(tablesResponse);
            }

            // Loops until the service returns an empty or blank token. This loop has no guard
            // against a repeated token.
            while (!string.IsNullOrWhiteSpace(nextPageToken))
            {
                (tablesResponse, nextPageToken) =
                    Task.Run(() => databricksClient.UnityCatalog.Tables.List(catalogName, schemaName, MAX_RESULTS, nextPageToken)).Result;
                if (!(tablesResponse is null))
                {
                    tables.AddRange(tablesResponse);
                }
            }
        }

        /// <summary>
        /// Same paging scheme as the table list, but over catalog-wide summaries. Names matching
        /// the information_schema pattern are dropped on every page, including the first.
        /// </summary>
        private void FillDatabricksTableSummaries(DatabricksClient databricksClient, string catalogName, List<TableSummary> tablesSummaries, string pageToken = null)
        {
            if (databricksClient is null || tablesSummaries is null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(pageToken))
            {
                pageToken = null;
            }

            (IEnumerable<TableSummary> tableSummaries, string nextPageToken) =
                    Task.Run(() => databricksClient.UnityCatalog.Tables.ListSummaries(catalogName, MAX_RESULTS, null, null, pageToken)).Result;

            if (!(tableSummaries is null))
            {
                // Entries with blank names are dropped before the regex runs, since Regex.IsMatch
                // would throw on a null input.
                tablesSummaries.AddRange(tableSummaries.Where(x => !string.IsNullOrWhiteSpace(x?.FullName) && !Regex.IsMatch(x.FullName, INFORMATION_SCHEMA_PATTERN)));
            }

            while (!string.IsNullOrWhiteSpace(nextPageToken))
            {
                (tableSummaries, nextPageToken) =
                    Task.Run(() => databricksClient.UnityCatalog.Tables.ListSummaries(catalogName, MAX_RESULTS, null, null, nextPageToken)).Result;
                if (!(tableSummaries is null))
                {
                    tablesSummaries.AddRange(tableSummaries.Where(x => !string.IsNullOrWhiteSpace(x?.FullName) && !Regex.IsMatch(x.FullName, INFORMATION_SCHEMA_PATTERN)));
                }
            }
        }

        /// <summary>
        /// Appends every page of workspace pipelines. Paging stops on a blank token, or when a page
        /// returns the same token that was just requested, which keeps a repeating service response
        /// from looping forever.
        /// </summary>
        private void FillDatabricksPipelinesList(DatabricksClient databricksClient, List<Pipeline> pipelines, string pageToken = null)
        {
            if (databricksClient is null || pipelines is null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(pageToken))
            {
                pageToken = null;
            }

            PipelinesList pipelinesResponse =
                    Task.Run(() => databricksClient.Pipelines.List(MAX_RESULTS, pageToken)).Result;

            // The null-conditional check covers both a null response and a response without a
            // pipelines list.
            if (!(pipelinesResponse?.Pipelines is null))
            {
                pipelines.AddRange(pipelinesResponse.Pipelines);
            }

            // A null response yields a null token, so paging ends after the first request.
            var nextPageToken = pipelinesResponse?.NextPageToken;
            while (!string.IsNullOrWhiteSpace(nextPageToken))
            {
                pipelinesResponse =
                    Task.Run(() => databricksClient.Pipelines.List(MAX_RESULTS, nextPageToken)).Result;
                if (!(pipelinesResponse?.Pipelines is null))
                {
                    pipelines.AddRange(pipelinesResponse.Pipelines);
                }

                // Example: requesting with token "t2" and receiving "t2" again sets the token to
                // null and ends the loop, while receiving "t3" continues with "t3".
                nextPageToken = string.Equals(nextPageToken, pipelinesResponse?.NextPageToken)? null : pipelinesResponse?.NextPageToken;
            }
        }

        /// <summary>
        /// Lists all pipelines, then fetches each one in full. These are workspace-wide and are
        /// narrowed to the current catalog only in GetObjects.
        /// </summary>
        private List<Pipeline> GetDatabricksFullPipelineInfoList()
        {
            List<Pipeline> pipelineFullInfos = new();
            var connection = SynchronizeParameters.Connection;
            var databrics = CommandsWithTimeout.Databricks(connection);
            List<Pipeline> pipelines = new();
            if (databrics is null)
            {
                return pipelineFullInfos;
            }

            FillDatabricksPipelinesList(databrics, pipelines);

            foreach (var pipeline in pipelines)
            {
                if (string.IsNullOrWhiteSpace(pipeline?.PipelineId))
                {
                    continue;
                }

                // GetAwaiter().GetResult() rethrows the original exception instead of an
                // AggregateException, so ProcessException sees it directly.
                var pipelineFullInfo = Task.Run(() => databrics.Pipelines.Get(pipeline.PipelineId)).GetAwaiter().GetResult();
                pipelineFullInfos.Add(pipelineFullInfo);
            }

            return pipelineFullInfos;
        }

        /// <summary>
        /// Reports a Databricks failure for the named operation. Direct WebException and
        /// ClientApiException produce a short message box with status and message. An
        /// AggregateException containing either type produces one multi-line box listing every
        /// inner exception. Anything else, including an AggregateException holding neither type,
        /// goes to ExceptionHandler.Handle. All three branches use null-conditional calls, so
        /// nothing is shown when no handler is set.
        /// </summary>
        private void ProcessException(Exception ex, string operation)
        {
            string customErrorMessage = $"Error in Databricks API response while {operation}.";
            if (ex is WebException webEx)
            {
                ExceptionHandler?.ShowMessageBox(ProgressManager, customErrorMessage + " " + webEx.Status + " " + webEx.Message, "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error);
                return;
            }
            else if (ex is ClientApiException clientApiException)
            {
                ExceptionHandler?.ShowMessageBox(ProgressManager, customErrorMessage + " " + clientApiException.StatusCode + " " + clientApiException.Message, "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error);
                return;
            }
            else if (ex is AggregateException aggregateException)
            {
                // Only aggregates that contain at least one web or API exception take the detailed
                // path. Other aggregates fall through to the generic handler below.
                if (aggregateException.InnerExceptions.OfType<WebException>().Any() || aggregateException.InnerExceptions.OfType<ClientApiException>().Any())
                {
                    customErrorMessage += aggregateException.Message;
                    foreach (var innerException in aggregateException.InnerExceptions)
                    {
                        // Each inner exception adds one line, so the box lists them in order after
                        // the aggregate's own message.
                        customErrorMessage += Environment.NewLine;
                        if (innerException is WebException innerWebEx)
                        {
                            customErrorMessage += "WebException " + innerWebEx.Status + " " + innerWebEx.Message;
                        }
                        else if (innerException is ClientApiException innerClientApiException)
                        {
                            customErrorMessage += "ClientApiException " + innerClientApiException.StatusCode + " " + innerClientApiException.Message;
                        }
                        else
                        {
                            customErrorMessage += innerException.Message;
                        }
                        // Logs once per inner exception with the full exception text. Each entry
                        // carries the message built so far, so later entries include the lines of
                        // earlier ones.
                        ErrorLog.WriteExecutionLog($"{Environment.NewLine}Error in Databricks API response while {operation}{Environment.NewLine}Exception message: {innerException}{Environment.NewLine}{customErrorMessage}");
                    }

                    ExceptionHandler?.ShowMessageBox(ProgressManager, customErrorMessage, "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error);
                    return;
                }
            }

            ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
        }

        /// <summary>
        /// For table counting, fetches catalog-wide table summaries and reports the total count
        /// once for each schema in SchemasList. Other object types report nothing and still return
        /// true.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.Table)
            {
                // The catalog name and connection here come from ImportDatabaseRow, while
                // SchemasList is built from SynchronizeParameters.DatabaseName and Connection.
                var myDatabase = SynchronizeParameters.ImportDatabaseRow.Name;
                var connection = SynchronizeParameters.ImportDatabaseRow.Connection;
                var databricksClient = CommandsWithTimeout.Databricks(connection);
                List<TableSummary> tablesSummaries = new();
                FillDatabricksTableSummaries(databricksClient, myDatabase, tablesSummaries);

                foreach (var schema in SchemasList)
                {
                    ReadCount(SharedObjectTypeEnum.ObjectType.Schema, schema.Name, tablesSummaries.Count);
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the object list for one query type: tables and views from TablesList, or
        /// pipelines from the full pipeline details. Any other type returns an empty successful
        /// result.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            List<ObjectSynchronizationObject> objects = new();
            if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.Table)
            {
                try
                {
                    // An exception ends the loop but keeps the objects already added, and the
                    // result still reports success after the error has been shown.
                    foreach (Table table in TablesList)
                    {
                        if (table is null)
                        {
                            continue;
                        }
                        // Views and materialized views are filtered under the View type, and every
                        // other table type under Table. This lets user filters treat them
                        // separately.
                        var tableType = table.TableType == TableType.VIEW || table.TableType == TableType.MATERIALIZED_VIEW
                        ? FilterObjectTypeEnum.FilterObjectType.View
                        : FilterObjectTypeEnum.FilterObjectType.Table;

                        if (SynchronizeParameters.IsObjectFilteredOut(table.SchemaName, table.Name, tableType))
                        {
                            continue;
                        }

                        var tableObject = DatabricksConverters.TableToSynchronizationObject(table);
                        objects.Add(tableObject);
                    }
                }
                catch(Exception ex)
                {
                    ProcessException(ex, "Getting tables list");
                }

                
            }
            else if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.Pipeline)
            {
                // Only pipelines whose specification names the synchronized catalog are kept.
                // Pipelines with no specification or catalog are dropped before the loop.
                var pipelines = PipelinesFullInfoList.Where(pipeline => pipeline?.Specification?.Catalog != null && pipeline?.Specification?.Catalog == SynchronizeParameters.DatabaseName);
                try
                {
                    foreach (Pipeline pipeline in pipelines)
                    {
                        if (pipeline is null)
                        {
                            continue;
                        }

                        // Filtering uses the pipeline's target as the schema and the query's
                        // Pipeline type. A null target is passed on as is.
                        if (SynchronizeParameters.IsObjectFilteredOut(pipeline.Specification?.Target, pipeline.Name, query.ObjectType))
                        {
                            continue;
                        }

                        var tableObject = DatabricksConverters.PipelineToSynchronizationObject(SynchronizeParameters.DatabaseName, pipeline);
                        objects.Add(tableObject);
                    }
                }catch(Exception ex)
                {
                    ProcessException(ex, "Getting pipelines list");
                }
            }

            return new ObjectsSynchronizationResult(true, objects);
        }

        /// <summary>
        /// Emits one column object per column of every fully described table, marking primary-key
        /// membership. The objectsToSynchronize argument is not consulted, so all cached tables are
        /// converted. On an exception it returns a failed result with no columns.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<ColumnSynchronizationObject> columns = new();

            try
            {
                foreach (Table table in TablesFullInfoList)
                {
                    if (table?.Columns is null)
                    {
                        continue;
                    }


                    // Constraints are read once per table and scanned again for each column.
                    var constraints = table.TableConstraints;

                    foreach (var column in table.Columns)
                    {
                        if (column is null)
                        {
                            continue;
                        }

                        var isPK = false;
                        if (!(constraints is null))
                        {
                            // Every primary key constraint is checked, and each assignment
                            // overwrites the previous one, so the last primary key constraint in
                            // the list decides the flag. A key with no child columns yields false.
                            foreach (var constraint in constraints)
                            {
                                if (constraint is PrimaryKeyTableConstraint primaryKeyTableConstraint)
                                {
                                    isPK = primaryKeyTableConstraint.PrimaryKey?.ChildColumns?.Contains(column.Name) ?? false;
                                }
                            }
                        }

                        var columnObject = DatabricksConverters.ColumnToSynchronizationObject(table, column, isPK);
                        columns.Add(columnObject);
                    }
                }
            }
            catch (Exception ex)
            {
                ProcessException(ex, "Getting tables full info list");
                return new ColumnsSynchronizationResult(false);
            }
            
            return new ColumnsSynchronizationResult(true, columns);
        }

        /// <summary>
        /// Dependencies are not read from Databricks, and an empty successful result is returned.
        /// </summary>
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }

        /// <summary>
        /// Parameters are not read from Databricks, and an empty successful result is returned.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }

        /// <summary>
        /// Converts foreign key constraints of every fully described table into relation objects,
        /// one per child/parent column pair, all sharing the constraint name. This method has no
        /// catch of its own, so exceptions from the cached table fetch reach the caller.
        /// </summary>
        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<RelationSynchronizationObject> relations = new();

            foreach (var table in TablesFullInfoList)
            {
                if (table?.TableConstraints is null)
                {
                    continue;
                }

                foreach (var constraint in table.TableConstraints)
                {
                    if (constraint is ForeignKeyTableConstraint foreignKeyTableConstraint)
                    {
                        string fKName = foreignKeyTableConstraint?.ForeignKey?.Name;
                        string parentTable = foreignKeyTableConstraint?.ForeignKey?.ParentTable;
                        // Constraints without a name or a parent table reference are skipped
                        // entirely.
                        if (fKName.IsNullOrEmpty() || parentTable.IsNullOrEmpty())
                        {
                            continue;
                        }
                        var childColumns = foreignKeyTableConstraint?.ForeignKey?.ChildColumns;
                        var parentColumns = foreignKeyTableConstraint?.ForeignKey?.ParentColumns;
                        if (parentColumns.IsNullOrEmpty() || fKName.IsNullOrEmpty())
                        {
                            continue;
                        }

                        // Zip pairs child and parent columns by position and stops at the shorter
                        // list. For example, child (a, b) and parent (x, y) give the pairs a→x and
                        // b→y.
                        foreach (var (fkcol, pkcol) in childColumns.Zip(parentColumns, (fkcol, pkcol) => Tuple.Create(fkcol, pkcol)))
                        {
                            (var fKColumn, var pKColumn) = (fkcol, pkcol);
                            if (fKColumn.IsNullOrEmpty() || pKColumn.IsNullOrEmpty())
                            {
                                continue;
                            }

                            // The parent table must be a three-part name. For example,
                            // "main.sales.orders" gives catalog main, schema sales and table
                            // orders. Names with fewer parts produce no relation, and any parts
                            // beyond the third are ignored.
                            string[] targetFQtoPK = parentTable.Split('.');
                            if (targetFQtoPK.Count() >= 3)
                            {
                                string parentDatabase = targetFQtoPK[0];
                                string parentSchema = targetFQtoPK[1];
                                string parentTableName = targetFQtoPK[2];
                                var databricksRelation = new DatabricksRelation
                                {
                                    Name = fKName,
                                    FkTableCatalogName = table.CatalogName,
                                    FkTableSchema = table.SchemaName,
                                    FkTableName = table.Name,
                                    FkColumn = fKColumn,
                                    RefTableCatalogName = parentDatabase,
                                    RefTableSchema = parentSchema,
                                    RefTableName = parentTableName,
                                    RefColumn = pKColumn
                                };
                                // Custom field data is fetched again for every relation object
                                // created.
                                relations.Add(new RelationSynchronizationObjectForDatabricks(databricksRelation, GetCustomFieldsData()));
                            }
                        }
                    }
                }
            }

            return new RelationsSynchronizationResult(true, relations);
        }

        /// <summary>
        /// Triggers are not read from Databricks, and an empty successful result is returned.
        /// </summary>
        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        /// <summary>
        /// Turns every column of every primary key into a unique-constraint row of type "P". For
        /// example, a key on (id, region) yields id at position 1 and region at position 2. Foreign
        /// keys and other constraint types add nothing.
        /// </summary>
        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<Model.Data.Tables.Constraints.UniqueConstraintSynchronizationObject> uniqueConstraints = new();

            try
            {
                foreach(var table in TablesFullInfoList)
                {
                    var tableConstraints = table?.TableConstraints;

                    if (tableConstraints is null)
                    {
                        continue;
                    }

                    foreach (var constraint in tableConstraints)
                    {
                        if (constraint is PrimaryKeyTableConstraint primaryKeyTableConstraint)
                        {
                            if (primaryKeyTableConstraint?.PrimaryKey is null)
                            {
                                continue;
                            }

                            // Positions restart at 1 for each primary key and follow the order of
                            // ChildColumns.
                            var ordinalPosition = 1;
                            foreach (var column in primaryKeyTableConstraint.PrimaryKey.ChildColumns)
                            {
                                var uniqueConstraintDBColumn = new Model.Data.Tables.Constraints.UniqueConstraintSynchronizationObject
                                {
                                    DatabaseName = table.CatalogName,
                                    TableName = table.Name,
                                    TableSchema = table.SchemaName,
                                    Name = primaryKeyTableConstraint.PrimaryKey.Name,
                                    Type = "P",
                                    IsPK = true,
                                    ColumnName = column,
                                    OrdinalPosition = ordinalPosition,
                                };

                                uniqueConstraints.Add(uniqueConstraintDBColumn);
                                ordinalPosition++;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // On any failure no partial list is returned, only a failed result.
                ProcessException(ex, "Getting tables full info list");
                return new UniqueConstraintsSynchronizationResult(false);
            }

            return new UniqueConstraintsSynchronizationResult(true, uniqueConstraints);
        }

        /// <summary>
        /// Builds lineage only for table-like rows that are new in this synchronization. For each
        /// one, table upstreams and column upstreams are requested by three-part name. Each
        /// upstream then becomes process rows via the table path or the file path. An exception
        /// stops processing but returns the rows built so far.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            List<DataProcessRow> dataProcessRows = new List<DataProcessRow>();
            var databricksClient = CommandsWithTimeout.Databricks(SynchronizeParameters.ImportDatabaseRow.Connection);
            var tableObjectRows = SynchronizeParameters.ImportDatabaseRow.TableRows
                .Where(x => SharedObjectTypeEnum.IsTableLikeObject(x.Type) && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New);

            // One unit of work serves every repository read in this run and is disposed when the
            // method returns, so the repository caches filled from it outlive it.
            using var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value;
            try
            {
                foreach (var objectRow in tableObjectRows)
                {
                    if (objectRow is null)
                    {
                        continue;
                    }

                    var tableName = $"{objectRow.DatabaseName}.{objectRow.Schema}.{objectRow.Name}";
                    // Table upstreams are requested once per table and may be table entries, file
                    // entries, or neither. Entries of neither kind add nothing.
                    var upstreamsOfTable = dataLineageContainer.GetLineageForTable(tableName, databricksClient);

                    var tableColumns = GetColumnsCache(objectRow.ObjectId, unitOfWork);
                    var columnsNames = tableColumns.Select(x => x.Name).ToList();
                    // Column upstreams map each output column name to its upstream columns. This
                    // one dictionary is shared by all upstreams of the table, and matched entries
                    // are removed from it as column lineage is built.
                    var columnUpstreams = dataLineageContainer.GetLineageForTableColumns(tableName, columnsNames, databricksClient);
                    foreach (var upstream in upstreamsOfTable)
                    {
                        if (upstream is null)
                        {
                            continue;
                        }

                        // An entry carrying both table and file info is treated as a table
                        // upstream.
                        if (!(upstream?.TableInfo is null))
                        {
                            dataProcessRows.AddRange(GetDatabricsLineageFromTableInfo(upstream, objectRow, tableColumns, columnUpstreams, unitOfWork));
                        }
                        else if (!(upstream.FileInfo is null))
                        {
                            dataProcessRows.AddRange(GetDatabricksLineageFromFileInfo(upstream, objectRow, tableColumns, dataLineageCache, unitOfWork));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProcessException(ex, "Getting lineage");
            }

            return dataProcessRows;
        }
        /// <summary>
        /// Handles an upstream table. The table must exist in repository metadata for the same
        /// host. If the upstream carries pipeline info, one process is built per pipeline found.
        /// Otherwise one "Default process" with source Generated is built. Column lineage comes
        /// from the Databricks column upstreams.
        /// </summary>
        private List<DataProcessRow> GetDatabricsLineageFromTableInfo(ObjectsLineageStream upstream, ObjectRow currentObjectRow, List<Brivitro.Model.Data.Tables.Columns.ColumnObject> tableColumns, Dictionary<string, List<ColumnInfo>> columnsUpstreams, Brivitro.App.Data.MetadataServer.IUnitOfWork unitOfWork)
        {
            var dataProcessRows = new List<DataProcessRow>();

            var inflowTableObject = GetInflowObjectFromUpstream(upstream, unitOfWork);
            // An upstream table that is unknown to the repository produces no lineage at all, not
            // even a default process.
            if (inflowTableObject is null)
            {
                return new List<DataProcessRow>();
            }

            if (!(upstream?.PipelineInfos is null))
            {
                dataProcessRows.AddRange(GetDatabricksLineageWithPipelineInfo(upstream, currentObjectRow, new List<IDataLineageTableObject>{ inflowTableObject }, GetTableColumnsLineage, tableColumns, unitOfWork, columnsUpstreams));
            }
            else
            {
                dataProcessRows.Add(CreateDataProcessRow(currentObjectRow, new SynchronizationDataProcessObject(currentObjectRow, "Default process"),
                    new List<IDataLineageTableObject> { inflowTableObject }, LineageSourceEnum.LineageSource.Generated, GetTableColumnsLineage, tableColumns, unitOfWork, columnsUpstreams));
                ProgressManager?.UpdateRowObjects(Brivitro.Import.Interfaces.ImportProgressTaskEnum.ImportProgressTask.DataLineage);
            }

            return dataProcessRows;
        }

        /// <summary>
        /// Handles an upstream file location. It needs the object's linked source, set earlier by
        /// GetLinkedSourcesForObjects, to point at a source database. Tables of that database whose
        /// Location contains the file's path become the inflows. Column lineage pairs columns by
        /// equal name, since Databricks column upstreams are not used on this path.
        /// </summary>
        private List<DataProcessRow> GetDatabricksLineageFromFileInfo(ObjectsLineageStream upstream, ObjectRow currentObjectRow, List<Brivitro.Model.Data.Tables.Columns.ColumnObject> tableColumns, DataLineageCache dataLineageCache, Brivitro.App.Data.MetadataServer.IUnitOfWork unitOfWork)
        {
            var dataProcessRows = new List<DataProcessRow>();

            LinkedSourceRow linkedSourceRow = SynchronizeParameters.ImportDatabaseRow.LinkedSourceRows.FirstOrDefault(x => x.Id == currentObjectRow.LinkedSourceId);
            if (linkedSourceRow?.SourceDatabaseId is null)
            {
                return new List<DataProcessRow>();
            }
            // The explicit cast is safe only after the null check above, since a missing
            // SourceDatabaseId would make the cast throw.
            var tablesObject = dataLineageCache.GetTableObjects((int)linkedSourceRow.SourceDatabaseId);
            if (tablesObject is null)
            {
                return new List<DataProcessRow>();
            }
            var connetionDetails = CloudStorageLinkedSourceHelper.CreateConnectionDetailsFromUri(upstream?.FileInfo?.Path);
            // A trailing '/' is trimmed so the path also matches locations written without it. For
            // example, "raw/sales/" becomes "raw/sales", which is then found inside a Location
            // such as "…/raw/sales".
            var fileInfoPath = connetionDetails?.Path?.TrimEnd('/');
            // A blank path matches nothing, which keeps an empty string from matching every
            // location.
            var inflowTableObjects = tablesObject.Where(x => !string.IsNullOrWhiteSpace(x.Location) && !string.IsNullOrWhiteSpace(fileInfoPath) && x.Location.Contains(fileInfoPath)).Cast<IDataLineageTableObject>().ToList();
            if (inflowTableObjects.IsNullOrEmpty())
            {
                return new List<DataProcessRow>();
            }

            if (!(upstream?.PipelineInfos is null))
            {
                dataProcessRows.AddRange(GetDatabricksLineageWithPipelineInfo(upstream, currentObjectRow, inflowTableObjects, GetExternalTableColumnsLineage, tableColumns, unitOfWork));
            }
            else
            {
                // Without pipeline info, all matched storage tables feed one default process
                // marked as AzureBlobStorage lineage.
                dataProcessRows.Add(CreateDataProcessRow(currentObjectRow, new SynchronizationDataProcessObject(currentObjectRow, "Default process"),
                    inflowTableObjects, Brivitro.Shared.Enums.LineageSourceEnum.LineageSource.AzureBlobStorage, GetExternalTableColumnsLineage, tableColumns, unitOfWork));
                ProgressManager?.UpdateRowObjects(Brivitro.Import.Interfaces.ImportProgressTaskEnum.ImportProgressTask.DataLineage);
            }

            return dataProcessRows;
        }

        /// <summary>
        /// Creates one process row per distinct pipeline of the upstream that maps to a
        /// synchronized object row. Each row links all the inflow tables to the current object and
        /// is marked as Databricks lineage. The column-lineage function is passed in so table and
        /// file upstreams can map columns differently.
        /// </summary>
        private List<DataProcessRow> GetDatabricksLineageWithPipelineInfo(Microsoft.Azure.Databricks.Client.Models.UnityCatalog.ObjectsLineageStream upstream, ObjectRow currentObjectRow, List<Brivitro.Model.Data.Common.Interfaces.IDataLineageTableObject> inflowTableObjects, GetColumnsLineage getColumnsLineage, List<Brivitro.Model.Data.Tables.Columns.ColumnObject> tableColumns, Brivitro.App.Data.MetadataServer.IUnitOfWork unitOfWork, Dictionary<string, List<Microsoft.Azure.Databricks.Client.Models.UnityCatalog.ColumnInfo>> columnsUpstreams = null)
        {
            if (inflowTableObjects.IsNullOrEmpty())
            {
                return new List<DataProcessRow>();
            }

            List<DataProcessRow> dataProcessRows = new();
            // Rows come back null when the pipeline has no synchronized object row, and those are
            // skipped below.
            List<ObjectRow> processorObjectRows = GetPipelineObjectRowsForUpstream(upstream);
            foreach (var processorObjectRow in processorObjectRows)
            {
                if (processorObjectRow is null)
                {
                    continue;
                }

                var dataProcessObject = CreateDataProcessObject(processorObjectRow, currentObjectRow);
                // A null process object means the process name exceeds the length limit, so that
                // pipeline is skipped for this table.
                if(dataProcessObject is null)
                {
                    continue;
                }
                
                dataProcessRows.Add(CreateDataProcessRow(currentObjectRow, dataProcessObject, inflowTableObjects, LineageSourceEnum.LineageSource.Databricks, getColumnsLineage, tableColumns, unitOfWork, columnsUpstreams));
                ProgressManager?.UpdateRowObjects(Brivitro.Import.Interfaces.ImportProgressTaskEnum.ImportProgressTask.DataLineage);
            }

            return dataProcessRows;
        }

        /// <summary>
        /// Maps the upstream's pipeline entries to synchronized object rows, keeping each pipeline
        /// at most once. For a pipeline whose list entry carries latest updates, only the entry
        /// whose UpdateId equals the most recently created update counts. Other entries of that
        /// pipeline are skipped until the matching one appears.
        /// </summary>
        private List<ObjectRow> GetPipelineObjectRowsForUpstream(Microsoft.Azure.Databricks.Client.Models.UnityCatalog.ObjectsLineageStream upstream)
        {
            HashSet<string> existingPipelines = new HashSet<string>();
            Dictionary<string, string> latestUpdatesPerPipeline = new Dictionary<string, string>();
            List<ObjectRow> pipelineObjectRows = new();
            foreach (var pipelineInfo in upstream.PipelineInfos)
            {
                if (pipelineInfo is null)
                {
                    continue;
                }

                // Looks the pipeline up in the workspace pipeline list, so an id missing from that
                // list is ignored.
                var pipeline = PipelinesList.Where(x => string.Equals(x.PipelineId, pipelineInfo.PipelineId)).FirstOrDefault();
                if ( pipeline?.PipelineId != null && !existingPipelines.Contains(pipeline.PipelineId))
                {
                    if(!(pipeline.LatestUpdates is null))
                    {
                        if (!latestUpdatesPerPipeline.ContainsKey(pipeline.PipelineId))
                        {
                            // Ordering by date and then time of day gives the same result as
                            // ordering by the full timestamp. A CreationTime that DateTime.Parse
                            // cannot read throws, which ends the whole lineage run through its
                            // catch block. An empty LatestUpdates list stores a null id.
                            var latestUpdateId = pipeline.LatestUpdates.Select(x => new { UpdateId = x.UpdateId, CreatedAt = DateTime.Parse(x.CreationTime) })
                                .OrderByDescending(x => x.CreatedAt.Date)
                                .ThenByDescending(x => x.CreatedAt.TimeOfDay)
                                .Select(x => x.UpdateId)
                                .FirstOrDefault();
                            latestUpdatesPerPipeline[pipeline.PipelineId] = latestUpdateId;
                        }

                        // Example: latest updates u1 (older) and u2 (newer). An entry with
                        // UpdateId u1 is skipped, and an entry with u2 is accepted. If the stored
                        // latest id is null, any entry with a non-null UpdateId is skipped.
                        if (latestUpdatesPerPipeline.ContainsKey(pipeline.PipelineId) && !string.Equals(pipelineInfo.UpdateId, latestUpdatesPerPipeline[pipeline.PipelineId]))
                        {
                            continue;
                        }
                    }
                    
                    // The pipeline is marked as used only once it is accepted, so a later entry
                    // with the right update can still be taken after skipped ones.
                    existingPipelines.Add(pipeline.PipelineId);
                    // The synchronized row is matched on ExternalId equal to the pipeline id. If
                    // none matches, null is added, and the caller skips it.
                    pipelineObjectRows.Add(SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x => string.Equals(x.ExternalId, pipeline.PipelineId)).FirstOrDefault());
                }
            }

            return pipelineObjectRows;
        }

        /// <summary>
        /// Assembles one process with a single outflow to the current object and one inflow per
        /// inflow table. All flows inherit the process's lineage source and are marked NoEdit.
        /// Column lineage is computed separately for each inflow/outflow pair and appended to the
        /// process.
        /// </summary>
        private static DataProcessRow CreateDataProcessRow(IDataLineageObjectRow outflowObjectRow,
            SynchronizationDataProcessObject dataProcessObject, List<Brivitro.Model.Data.Common.Interfaces.IDataLineageTableObject> inflowTableObjects, LineageSourceEnum.LineageSource lineageSource, GetColumnsLineage getColumnsLineage, List<Brivitro.Model.Data.Tables.Columns.ColumnObject> columnsOut, Brivitro.App.Data.MetadataServer.IUnitOfWork unitOfWork, Dictionary<string, List<Microsoft.Azure.Databricks.Client.Models.UnityCatalog.ColumnInfo>> columnsUpstreams = null)
        {
            var dataProcessRow = new DataProcessRow(dataProcessObject) { LineageSource = lineageSource };

            var outDataFlowObject =
                new SynchronizationDataFlowObject(outflowObjectRow, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow));

            var outDataFlow = new DataFlowRow(dataProcessRow, outDataFlowObject, Brivitro.Model.Enums.ManagingRowsEnum.ManagingRows.NoEdit) { LineageSource = dataProcessRow.LineageSource };
            dataProcessRow.OutflowRows.Add(outDataFlow);
            foreach (var inflowTableObject in inflowTableObjects)
            {
                var inDataFlowObject =
                                new SynchronizationDataFlowObject(inflowTableObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow));

                var inDataFlow = new DataFlowRow(dataProcessRow, inDataFlowObject, Brivitro.Model.Enums.ManagingRowsEnum.ManagingRows.NoEdit) { LineageSource = dataProcessRow.LineageSource };
                dataProcessRow.InflowRows.Add(inDataFlow);

                // Every inflow in the loop receives the same columnsUpstreams dictionary, so
                // column links consumed by one inflow are unavailable to later inflows and later
                // processes of the same table.
                var columnsLineage = getColumnsLineage(inDataFlow, outDataFlow, columnsOut, dataProcessRow, unitOfWork, columnsUpstreams);
                if (!columnsLineage.IsNullOrEmpty())
                {
                    dataProcessRow.Columns.AddRange(columnsLineage);
                }
            }


            return dataProcessRow;
        }

        /// <summary>
        /// Links output columns to input columns of one inflow table using Databricks column
        /// upstreams. An upstream column counts only if it belongs to the inflow's schema and
        /// table, in the synchronized catalog or a catalog already cached by
        /// GetCatalogsTablesCache. Both columns must also exist in the repository. Matched upstream
        /// entries are removed from the shared dictionary.
        /// </summary>
        private List<DataLineageColumnsFlowRow> GetTableColumnsLineage(DataFlowRow inDataFlow, DataFlowRow outDataFlow, List<ColumnObject> columnsOut, DataProcessRow dataProcess, Data.MetadataServer.IUnitOfWork unitOfWork, Dictionary<string, List<ColumnInfo>> columnsUpstreams = null)
        {
            // With no upstream column data, for example on the default path for file upstreams, no
            // column lineage is produced.
            if (columnsUpstreams.IsNullOrEmpty())
            {
                return new List<DataLineageColumnsFlowRow>();
            }

            List<DataLineageColumnsFlowRow> outColumns = new List<DataLineageColumnsFlowRow>();
            var inputTableColumns = GetColumnsCache(inDataFlow.ObjectId, unitOfWork);
            Dictionary<string, List<int>> indexesToRemove = new();
            foreach ((string columnName, List<ColumnInfo> upstreamColumns) in columnsUpstreams)
            {
                indexesToRemove[columnName] = new();
                foreach (ColumnInfo upstreamColumn in upstreamColumns)
                {
                    // Catalog membership relies on GetInflowObjectFromUpstream having cached the
                    // upstream's catalog before this runs. Schema and table names are compared
                    // with case-sensitive equality, unlike the case-insensitive inflow table
                    // lookup.
                    if (upstreamColumn.CatalogName != null &&
                        (upstreamColumn.CatalogName == SynchronizeParameters.DatabaseName || catalogsTablesCache.ContainsKey(upstreamColumn.CatalogName))
                        && upstreamColumn.SchemaName == inDataFlow.Schema && upstreamColumn.TableName == inDataFlow.ObjectName)
                    {
                        var inputColumn = inputTableColumns?.Where(x => string.Equals(x.Name, upstreamColumn.Name)).FirstOrDefault();
                        var outputColumn = columnsOut?.Where(x => x.Name == columnName).FirstOrDefault();
                        if(!(inputColumn is null) && !(outputColumn is null))
                        {
                            outColumns.Add(new DataLineageColumnsFlowRow()
                            {
                                RowState = Brivitro.Model.Enums.ManagingRowsEnum.ManagingRows.NoEdit,
                                InflowRow = inDataFlow,
                                InflowColumnId = inputColumn.ColumnId,
                                InflowColumnName = inputColumn.Name,
                                InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                OutflowRow = outDataFlow,
                                OutflowColumnId = outputColumn.ColumnId,
                                OutflowColumnName = outputColumn.Name,
                                OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                ProcessRow = dataProcess,
                                Source = Shared.Enums.UserTypeEnum.UserType.System,
                                LineageSource = dataProcess.LineageSource
                            });
                            // IndexOf returns the position of the first equal element in the
                            // upstream list for this output column.
                            indexesToRemove[columnName].Add(upstreamColumns.IndexOf(upstreamColumn));
                        }
                    }
                }
            }

            if (!indexesToRemove.IsNullOrEmpty())
            {
                foreach ((string columnName, List<int> indexToRemove) in indexesToRemove)
                {
                    // Example: {"id": [A, B]}. If only A matched, the recorded indexes are [0] and
                    // the list becomes [B]. If both matched, the whole "id" key is removed.
                    if (indexToRemove.Count == columnsUpstreams[columnName].Count)
                    {
                        columnsUpstreams.Remove(columnName);
                    }
                    else
                    {
                        // Removing from the highest index down keeps the remaining indexes
                        // pointing at the same elements.
                        foreach (int index in indexToRemove.OrderByDescending(x => x))
                        {
                            columnsUpstreams[columnName].RemoveAt(index);
                        }
                    }
                }
            }

            return outColumns;
        }

        /// <summary>
        /// Names the process after the outflow table's three-part name, with the pipeline row as
        /// the processor. Names over 500 characters return null, which callers treat as "skip this
        /// pipeline".
        /// </summary>
        private static SynchronizationDataProcessObject CreateDataProcessObject(Brivitro.Import.Models.ObjectRow processorObjectRow, Brivitro.Import.Models.ObjectRow objectRow)
        {
            var name = $"{objectRow.DatabaseName}.{objectRow.Schema}.{objectRow.Name}";
            if (MaximumLengthHelper.IsValueLongerThanMaxLength(name, 500))
            {
                return null;
            }

            return new SynchronizationDataProcessObject(processorObjectRow, name);
        }

        /// <summary>
        /// Finds the repository table that matches an upstream table. It searches the catalog's
        /// cached tables on the synchronized host, comparing schema and name case-insensitively,
        /// and returns null when the catalog name is missing or no table matches.
        /// </summary>
        private IDataLineageTableObject GetInflowObjectFromUpstream(Microsoft.Azure.Databricks.Client.Models.UnityCatalog.ObjectsLineageStream upstream, Data.MetadataServer.IUnitOfWork unitOfWork)
        {
            if (upstream?.TableInfo?.CatalogName is null)
            {
                return null;
            }

            // This call also caches the upstream catalog, which later admits that catalog's
            // upstream columns in GetTableColumnsLineage.
            var inflowTableObject = GetCatalogsTablesCache(upstream.TableInfo.CatalogName, unitOfWork).Where(x =>
                string.Equals(x.Schema, upstream.TableInfo.SchemaName, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(x.Name, upstream.TableInfo.Name, StringComparison.OrdinalIgnoreCase)
            ).FirstOrDefault();

            if (inflowTableObject is null)
            {
                return null;
            }

            return inflowTableObject;
        }

        /// <summary>
        /// Column lineage for storage inflows. Each output column is paired with the inflow table's
        /// column of exactly the same name, compared case-sensitively, and output columns with no
        /// counterpart are left out. The column upstream dictionary is ignored here.
        /// </summary>
        private List<DataLineageColumnsFlowRow> GetExternalTableColumnsLineage(DataFlowRow inDataFlow, DataFlowRow outDataFlow, List<ColumnObject> columnsOut, DataProcessRow dataProcess, Data.MetadataServer.IUnitOfWork unitOfWork, Dictionary<string, List<ColumnInfo>> columnsUpstreams = null)
        {
            List<DataLineageColumnsFlowRow> outColumns = new List<DataLineageColumnsFlowRow>();

            if (inDataFlow is null || outDataFlow is null || dataProcess is null)
            {
                return new List<DataLineageColumnsFlowRow>();
            }

            var inputTableColumns =  GetColumnsCache(inDataFlow.ObjectId, unitOfWork);
            // A null columnsOut would throw here. The callers pass the repository columns from
            // GetColumnsCache, which is built with ToList.
            foreach (var outputColumn in columnsOut)
            {
                    var inputColumn = inputTableColumns?.Where(x => string.Equals(x.Name, outputColumn.Name)).FirstOrDefault();
                    if (!(inputColumn is null))
                    {
                        outColumns.Add(new DataLineageColumnsFlowRow()
                        {
                            RowState = Brivitro.Model.Enums.ManagingRowsEnum.ManagingRows.NoEdit,
                            InflowRow = inDataFlow,
                            InflowColumnId = inputColumn.ColumnId,
                            InflowColumnName = inputColumn.Name,
                            InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                            OutflowRow = outDataFlow,
                            OutflowColumnId = outputColumn.ColumnId,
                            OutflowColumnName = outputColumn.Name,
                            OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                            ProcessRow = dataProcess,
                            Source = Shared.Enums.UserTypeEnum.UserType.System,
                            LineageSource = dataProcess.LineageSource
                        });
                    }
            }

            return outColumns;
        }

        /// <summary>
        /// Builds one linked source per Unity Catalog external location whose URL can be turned
        /// into storage connection details. Any failure returns an empty list instead of an error.
        /// </summary>
        public override List<LinkedSourceRow> GetLinkedSources()
        {
            try
            {
                var documentations = App.StaticData.UnitOfWork.Database.GetData();
                var linkedSources = new List<LinkedSourceRow>();
                var databrics = CommandsWithTimeout.Databricks(SynchronizeParameters.Connection);
                foreach (var externalLocation in Task.Run(() => databrics.UnityCatalog.ExternalLocations.List()).Result)
                {
                    var storageConnectionDetails = CloudStorageLinkedSourceHelper.CreateConnectionDetailsFromUri(externalLocation.Url);
                    if (!(storageConnectionDetails is null))
                    {
                        // The connection details are copied into property/value rows, one per
                        // entry returned by GetProperties.
                        var connectionDetails = storageConnectionDetails.GetProperties().Select(x => new Model.Data.LinkedSources.ConnectionDetailRow { Property = x.Key, Value = x.Value }).ToList<Model.Data.LinkedSources.IConnectionDetailRow>();
                        var documentationMatches = documentations.Where(x => !string.IsNullOrWhiteSpace(x?.Host) && !string.IsNullOrWhiteSpace(storageConnectionDetails?.Host) && x.Host.Equals(storageConnectionDetails.Host, StringComparison.OrdinalIgnoreCase)).ToList();
                        int? documentationId = null;
                        // A documentation is linked only when exactly one database in the
                        // repository has the same host, compared case-insensitively. No match or
                        // several matches leave the id null.
                        if (documentationMatches.Count == 1)
                        {
                            documentationId = documentationMatches.First().Id;
                        }
                        linkedSources.Add(new LinkedSourceRow(externalLocation.Name, SynchronizeParameters.DatabaseId, Brivitro.Shared.Enums.UserTypeEnum.UserType.System, null, connectionDetails, null, documentationId));
                    }
                }

                return linkedSources;
            }
            catch
            {
                return new List<LinkedSourceRow>();
            }
        }

        /// <summary>
        /// Sets LinkedSourceId on synchronized table rows from their file upstreams, resolving the
        /// upstream's securable name to a linked source id. The file lineage path reads this id
        /// later. Exceptions are swallowed, so rows handled before a failure keep their ids and the
        /// rest keep their previous values.
        /// </summary>
        public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
        {
            var databricksClient = CommandsWithTimeout.Databricks(SynchronizeParameters.ImportDatabaseRow.Connection);
            try
            {
                foreach (var objectRow in SynchronizeParameters.TableRows)
                {
                    var tableName = $"{objectRow.DatabaseName}.{objectRow.Schema}.{objectRow.Name}";
                    // These lineage lookups go through the same container as GetDataLineage.
                    foreach (var upstream in dataLineageContainer.GetLineageForTable(tableName, databricksClient))
                    {
                        if (upstream?.FileInfo is null)
                        {
                            continue;
                        }

                        // Each file upstream overwrites the id, so with several file upstreams the
                        // last one in the returned order wins.
                        objectRow.LinkedSourceId = linkedSourceIdResolver.FindIdByName(upstream.FileInfo.SecurableName);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shared signature of GetTableColumnsLineage and GetExternalTableColumnsLineage, so
        /// CreateDataProcessRow and the pipeline path can take either mapping strategy. The
        /// optional dictionary is used only by the table strategy.
        /// </summary>
        delegate List<DataLineageColumnsFlowRow> GetColumnsLineage(Brivitro.App.Classes.Synchronize.DataLineage.DataFlowRow inDataFlow, Brivitro.App.Classes.Synchronize.DataLineage.DataFlowRow outDataFlow, List<Brivitro.Model.Data.Tables.Columns.ColumnObject> columnsOut, Brivitro.App.Classes.Synchronize.DataLineage.DataProcessRow dataProcess, Brivitro.App.Data.MetadataServer.IUnitOfWork unitOfWork, Dictionary<string, List<Microsoft.Azure.Databricks.Client.Models.UnityCatalog.ColumnInfo>> columnsUpstreams = null);
    }
}
