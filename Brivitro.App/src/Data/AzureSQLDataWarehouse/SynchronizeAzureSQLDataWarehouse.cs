/*
 * Reads an Azure SQL Data Warehouse's metadata and lineage for synchronization. Each reader method
 * runs the query it is given, turns every row into a synchronization object and wraps the list in
 * a success result; on an exception it passes the error to ExceptionHandler and returns a failed
 * result. GetObjects also stores the connection's default schema on the import row, and
 * GetDataLineage reuses it. GetDataLineage gathers lineage in four independent steps: Polybase
 * external tables, COPY INTO commands from request history, linked sources, and parsed
 * definitions. The Polybase server list is loaded once and shared by the lineage and linked-source
 * methods, and GetLinkedSourcesLineage reads the LinkedSourceId values that
 * GetLinkedSourcesForObjects assigns.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.DatabasesSupport.DatabaseTypes;
using Brivitro.App.Tools;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.App.UserControls;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Helpers.SQL.CopyIntoParser;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.QueryCommands;
using Brivitro.Model.Data.DataLineage;
using ConnectionDetails = Brivitro.Model.Data.DataLineage.ConnectionDetails;
using Brivitro.Import.Helpers.SqlServer;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.SqlServerPolybase;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Data.Tables.Triggers;
using Brivitro.Model.Helpers;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;
using Brivitro.App.Data.SqlServer.Polybase;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Model.Data.Dependencies;
using Brivitro.Model.Enums;
using Brivitro.Model.Data.Procedures.Parameters;
using static Brivitro.App.StaticData;
using Brivitro.App.Data.MetadataServer;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Helpers.LinkedSources;

namespace Brivitro.App.Data.AzureSQLDataWarehouse;

/// <summary>
/// Synchronization for Azure SQL Data Warehouse. DatabaseType and WithCustomFields are virtual, so
/// a derived class can override them.
/// </summary>
internal class SynchronizeAzureSQLDataWarehouse : SynchronizeDatabaseQuery, ISynchronizeDatabase
{
    /// <summary>
    /// Created in the constructor from the same parameters. The Commands override exposes it with
    /// its concrete type.
    /// </summary>
    private readonly SynchronizeAzureSQLDataWarehouseQueryCommands commands;
    public override SynchronizeAzureSQLDataWarehouseQueryCommands Commands => commands;

    protected virtual SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataWarehouse;
    protected virtual bool WithCustomFields => true;

    /// <summary>
    /// Cache for the Polybase servers and their data sources. It stays null until
    /// ServersAndDataSources is first read.
    /// </summary>
    private List<Server> serversAndDataSources;
    /// <summary>
    /// Loads lazily and reuses the result. An empty list stays cached, but if the loader returns
    /// null the next read loads again.
    /// </summary>
    private List<Server> ServersAndDataSources
    {
        get
        {
            if (serversAndDataSources == null)
            {
                // The load uses the import row's own connection, version-update value and type,
                // not SynchronizeParameters.Connection.
                serversAndDataSources = PolybaseHelperShared.LoadServersAndDataSources(SynchronizeParameters.ImportDatabaseRow.Connection, SynchronizeParameters.ImportDatabaseRow.DatabaseVersionUpdate, SynchronizeParameters.ImportDatabaseRow.Type);
                return serversAndDataSources;
            }

            return serversAndDataSources;
        }
    }

    /// <summary>
    /// COALESCE turns a NULL from SCHEMA_NAME() into 'dbo', so callers get 'dbo' whenever the
    /// session has no resolvable schema.
    /// </summary>
    private const string DEFAULT_SCHEMA_QUERY = "SELECT COALESCE(SCHEMA_NAME(), 'dbo');";

    public SynchronizeAzureSQLDataWarehouse(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
    {
        this.commands = new SynchronizeAzureSQLDataWarehouseQueryCommands(synchronizeParameters);
    }

    /// <summary>
    /// Runs the count query and hands each row to ReadCount. Returns false on cancellation or on
    /// any exception. A blank query counts nothing and still returns true.
    /// </summary>
    public override bool CountObjects(ImportQuery query)
    {
        if (!string.IsNullOrWhiteSpace(query.Query))
        {
            try
            {
                // Unlike the Get* readers, this uses the import row's connection rather than
                // SynchronizeParameters.Connection.
                using (var command = CommandsWithTimeout.SqlServer(query.Query, SynchronizeParameters.ImportDatabaseRow.Connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Cancellation is checked before each row. Returning here still disposes
                        // the reader and the command through the using blocks.
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return false;
                        }

                        this.ReadCount(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                // Passes null as the message, where the other readers pass ex.Message.
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Reads object rows, with a cancellation check before each one, then records the default
    /// schema. If anything fails, the whole result fails, including rows already read.
    /// </summary>
    public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
    {
        List<ObjectSynchronizationObject> objects = new List<ObjectSynchronizationObject>();
        try
        {
            if (!string.IsNullOrWhiteSpace(query.Query))
            {
                using (var command = CommandsWithTimeout.SqlServer(query.Query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return new ObjectsSynchronizationResult(false);
                        }

                        // GetCustomFieldsData is called once per row, not once per query.
                        ObjectSynchronizationObject objectSynchronizationObject = new ObjectSynchronizationObject(reader, this.GetCustomFieldsData());
                        objects.Add(objectSynchronizationObject);
                    }
                }
            }

            // Runs after the reader is disposed, and also when the query is blank. An exception
            // from this lookup discards all objects read above, because the catch returns a failed
            // result.
            SynchronizeParameters.ImportDatabaseRow.DefaultSchema = GetDefaultSchema();
        }
        catch (Exception ex)
        {
            ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
            return new ObjectsSynchronizationResult(false);
        }

        return new ObjectsSynchronizationResult(true, objects);
    }

    /// <summary>
    /// Runs the query without the blank-query check the other readers make, and has no cancellation
    /// check inside the loop.
    /// </summary>
    public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        List<ColumnSynchronizationObject> columns = new List<ColumnSynchronizationObject>();
        try
        {
            using (var command = CommandsWithTimeout.SqlServer(query, SynchronizeParameters.Connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    ColumnSynchronizationObject columnSynchronizationObject = new ColumnSynchronizationObject(reader, this.GetCustomFieldsData());
                    columns.Add(columnSynchronizationObject);
                }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
            return new ColumnsSynchronizationResult(false);
        }

        return new ColumnsSynchronizationResult(true, columns);
    }

    /// <summary>
    /// Same pattern as GetColumns, but a blank query yields an empty success result.
    /// </summary>
    public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        List<TriggerSynchronizationObject> triggers = new List<TriggerSynchronizationObject>();

        try
        {
            if (!string.IsNullOrWhiteSpace(query))
            {
                using (var command = CommandsWithTimeout.SqlServer(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        TriggerSynchronizationObject triggerSynchronizationObject = new TriggerSynchronizationObject(reader, this.GetCustomFieldsData());
                        triggers.Add(triggerSynchronizationObject);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
            return new TriggersSynchronizationResult(false);
        }

        return new TriggersSynchronizationResult(true, triggers);
    }

    /// <summary>
    /// Returns success with no rows and never runs the query, so this database type contributes no
    /// relations.
    /// </summary>
    public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        return new RelationsSynchronizationResult(true);
    }

    /// <summary>
    /// Each row becomes one UniqueConstraintSynchronizationObject. A blank query gives an empty
    /// success result.
    /// </summary>
    public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        List<UniqueConstraintSynchronizationObject> uniqueConstraintColumns = new List<UniqueConstraintSynchronizationObject>();

        try
        {
            if (!string.IsNullOrWhiteSpace(query))
            {
                using (var command = CommandsWithTimeout.SqlServer(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var objectForAdd = new UniqueConstraintSynchronizationObject(reader, this.GetCustomFieldsData());
                        uniqueConstraintColumns.Add(objectForAdd);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
            return new UniqueConstraintsSynchronizationResult(false);
        }
        return new UniqueConstraintsSynchronizationResult(true, uniqueConstraintColumns);
    }

    /// <summary>
    /// Collects parameter rows the same way as the other readers. A blank query gives an empty
    /// success result.
    /// </summary>
    public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize,
        bool canReadParameters = true)
    {
        List<ParameterSynchronizationObject> parameters = new List<ParameterSynchronizationObject>();

        try
        {
            if (!string.IsNullOrWhiteSpace(query))
            {
                using (var command = CommandsWithTimeout.SqlServer(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ParameterSynchronizationObject parameterSynchronizationObject = new ParameterSynchronizationObject(reader, this.GetCustomFieldsData());
                        parameters.Add(parameterSynchronizationObject);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
            return new ParametersSynchronizationResult(false);
        }

        return new ParametersSynchronizationResult(true, parameters);
    }

    /// <summary>
    /// Dependencies are built from the reader alone, without custom-field data.
    /// </summary>
    public override DependenciesSynchronizationResult GetDependencies(string query)
    {
        List<DependencySynchronizationObject> dependencies = new List<DependencySynchronizationObject>();
        try
        {
            if (!string.IsNullOrWhiteSpace(query))
            {
                using (var command = CommandsWithTimeout.SqlServer(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        DependencySynchronizationObject dependency = new DependencySynchronizationObject(reader);
                        dependencies.Add(dependency);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
            return new DependenciesSynchronizationResult(false);
        }

        return new DependenciesSynchronizationResult(true, dependencies);
    }

    /// <summary>
    /// Concatenates lineage from four sources. Each source is in its own try block, so a failure in
    /// one is logged (or, for the parser step, ignored) and the others still contribute.
    /// </summary>
    public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
    {
        List<DataProcessRow> dataProcesses = new List<DataProcessRow>();
        string defaultSchema = SynchronizeParameters.ImportDatabaseRow.DefaultSchema;

        // Falls back to querying the server when GetObjects has not stored a schema or stored an
        // empty one.
        if (string.IsNullOrEmpty(defaultSchema))
        {
            defaultSchema = GetDefaultSchema();
        }

        // The writer is released after every block below has run. The catches ensure that point is
        // always reached once the writer is obtained.
        var logWriter = LineageLoggerManager.GetLogWriter();

        try
        {
            logWriter.WriteLine("Start generating lineage from external tables");

            // Deferred query of external views selected for update. It is evaluated only when
            // PolybaseHelper enumerates it.
            var tablesQuery = SynchronizeParameters.ImportDatabaseRow.TableRows
                .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.View
                            && x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.External
                            && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.SelectedToUpdate);

            // The first read of ServersAndDataSources may trigger the server load here, so a load
            // failure is caught and logged by this block.
            dataProcesses.AddRange(PolybaseHelper.GetExternalTablesLineage(tablesQuery, ServersAndDataSources, cancellationToken, ProgressManager));

            logWriter.WriteLine("Generated lineage from external tables");
        }
        catch (Exception ex)
        {
            logWriter.WriteLine("EXCEPTION while creating lineage from external tables: " + ex.Message);
        }

        try
        {
            logWriter.WriteLine("Start generating lineage from COPY INTO queries");

            // Requires all three conditions. Because && short-circuits, the pool type is queried
            // only for AzureSqlDataWarehouseSupport. ImportCopyHistory is tested last, so the pool
            // query still runs when copy history is off.
            if (DatabaseSupportFactory.GetDatabaseSupport(this.SynchronizeParameters.ImportDatabaseRow.Type) is AzureSqlDataWarehouseSupport supportType && supportType.GetPoolType(this.SynchronizeParameters.ImportDatabaseRow.Connection) is AzureSqlDataWarehouseSupport.PoolType.Dedicated && this.SynchronizeParameters.ImportCopyHistory)
            {
                // Passes the documented databases from the static unit of work. The COPY INTO
                // lookup uses them to find source tables by host.
                dataProcesses.AddRange(GetCopyIntoQueriesLineage(App.StaticData.UnitOfWork.Database.GetData()));
            }

            logWriter.WriteLine("Generated lineage from COPY INTO queries");
        }
        catch (Exception ex)
        {
            logWriter.WriteLine("EXCEPTION while creating lineage from COPY INTO queries: " + ex.Message);
        }

        try
        {
            logWriter.WriteLine("Start generating lineage from linked sources");

            // Depends on LinkedSourceId values already set on the external table rows.
            dataProcesses.AddRange(GetLinkedSourcesLineage());

            logWriter.WriteLine("Generated lineage from linked sources");
        }
        catch (Exception ex)
        {
            logWriter.WriteLine("EXCEPTION while creating lineage from linked sources: " + ex.Message);
        }

        // Parser-based lineage from object definitions. Any exception is swallowed without
        // logging, and the processes gathered above are still returned.
        try
        {
            // definitions
            dataProcesses.AddRange(DataFlowHelper.DefaultDataLineageFromParser(SynchronizeParameters.ImportDatabaseRow, defaultSchema, SqlDialect.Value, dataLineageCache, token: cancellationToken, synchronizeParameters: this.SynchronizeParameters, progressManager: ProgressManager));
        }
        catch
        {
            // ignored
        }

        LineageLoggerManager.StopUsingLogWriter(logWriter);

        return dataProcesses;
    }

    /// <summary>
    /// Builds linked-source rows from the Polybase servers for this database's id. Any exception
    /// gives an empty list.
    /// </summary>
    public override List<LinkedSourceRow> GetLinkedSources()
    {
        try
        {
            return PolybaseHelper.GetLinkedSources(SynchronizeParameters.ImportDatabaseRow.IdValue, App.StaticData.UnitOfWork.Database.GetData(), ServersAndDataSources);
        }
        catch
        {
            return new List<LinkedSourceRow>();
        }
    }

    /// <summary>
    /// Assigns a LinkedSourceId to each external object whose name matches a Polybase external
    /// table. It returns early on a null or empty list or a missing resolver.
    /// </summary>
    public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
    {

        if (objects.IsNullOrEmpty() || linkedSourceIdResolver == null)
        {
            return;
        }

        // ToList materializes the filtered objects before the loop assigns LinkedSourceId on them.
        foreach (var table in objects.Where(x => x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.External).ToList())
        {
            // Matches ExternalTableName exactly and case-sensitively. The first data source found
            // across all servers wins. Objects with no match keep their current LinkedSourceId.
            var polybaseExternalDataSource = ServersAndDataSources.SelectMany(server => server.DataSources)
                .Where(dataSource => dataSource.Tables.Any(x => string.Equals(x.ExternalTableName, table.Name)))
                .FirstOrDefault();

            if (polybaseExternalDataSource != null)
            {
                var linkedSourceId = linkedSourceIdResolver.FindIdByName(PolybaseHelper.GetLinkedSourceName(polybaseExternalDataSource));
                table.LinkedSourceId = linkedSourceId;
            }
        }
    }

    /// <summary>
    /// Reads COPY commands from request history, parses them into statements and turns each
    /// statement into processes. A ConcurrentBag collects results because the statements may be
    /// handled in parallel. Any exception discards all partial results and returns an empty list.
    /// </summary>
    private List<DataProcessRow> GetCopyIntoQueriesLineage(List<DocumentationObject> databases)
    {
        ConcurrentBag<DataProcessRow> dataProcesses = new();

        try
        {
            List<string> commandsQueries = new();
            List<CopyIntoStatementModel> statementModels = new List<CopyIntoStatementModel>();
            // Queried fresh here instead of taken from the import row. It fills statements that
            // name no schema.
            string defaultSchema = GetDefaultSchema();

            // DISTINCT collapses repeated identical commands. The LIKE pattern accepts any text
            // with COPY followed later by INTO, so the parser decides what is a real statement.
            using (var command = CommandsWithTimeout.SqlServer("SELECT DISTINCT command FROM sys.dm_pdw_exec_requests WHERE command LIKE '%COPY%INTO%'", SynchronizeParameters.ImportDatabaseRow.Connection))
            {
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        commandsQueries.Add(reader.GetString(0));
                    }
                }
            }

            foreach (var commandsQuery in commandsQueries)
            {
                // One command text can yield several statement models.
                statementModels.AddRange(CopyIntoParser.ExtractCopyIntoStatementModelsFromQuery(commandsQuery));
            }

            using Owned<IConcurrentUnitOfWork> unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create();
            // A config switch forces the sequential path. Both paths pass the same
            // unitOfWork.Value to every statement.
            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                var options = new ParallelOptions()
                {
                    MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism()
                };
                Parallel.ForEach(statementModels, options, model =>
                {

                    // Each iteration adds its processes to the shared bag, so the order of the
                    // returned list is not fixed.
                    AddCopyIntoProcess(model, dataProcesses, databases, defaultSchema, unitOfWork.Value);
                });
            }
            else
            {
                foreach (CopyIntoStatementModel model in statementModels)
                {
                    AddCopyIntoProcess(model, dataProcesses, databases, defaultSchema, unitOfWork.Value);
                }
            }

        }
        catch (Exception)
        {
            return new List<DataProcessRow>();
        }

        return dataProcesses.ToList();
    }

    /// <summary>
    /// Turns one COPY INTO statement into lineage processes. It skips statements without a target
    /// table or source location. It finds the matching import row by exact table name and schema,
    /// then links every table in the host's documentations whose Location starts with the source
    /// location.
    /// </summary>
    private void AddCopyIntoProcess(CopyIntoStatementModel model, ConcurrentBag<DataProcessRow> dataProcesses, List<DocumentationObject> databases, string defaultSchema, IUnitOfWork unitOfWork)
    {
        if (string.IsNullOrEmpty(model.Schema))
        {
            // Writes the default schema into the model itself, so the row lookup below compares
            // against it.
            model.Schema = defaultSchema;
        }

        if (string.IsNullOrEmpty(model.TableName) || string.IsNullOrEmpty(model.FromLocation))
        {
            return;
        }

        var host = model.GetHostForLineageSearch();
        // The host is used as both Host and DatabaseName when searching documentations.
        var connectionDetails = new ConnectionDetails() { Host = host, DatabaseName = host };
        // A new context is made per statement, so its Dictionary only stops a documentation id
        // that repeats in one list from being loaded and linked twice.
        var context = new ExtendedDataLineageContext
        {
            DatabasesList = databases
        };
        // Name and Schema are compared with ==, so the match is case-sensitive. Only views
        // selected for update can be targets. If none matches, no process is made.
        ObjectRow tableRow = this.SynchronizeParameters.ImportDatabaseRow.TableRows
            .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.View 
                        && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.SelectedToUpdate
                        && x.Name == model.TableName 
                        && x.Schema == model.Schema)
            .FirstOrDefault();

        if (tableRow != null)
        {
            var documentationIds = DataFlowHelpersShared.GetDocumentationsIds(context.DatabasesList, connectionDetails);

            foreach (var documentationId in documentationIds)
            {
                if (!context.Dictionary.ContainsKey(documentationId))
                {
                    var tables = unitOfWork.Table.GetObjectsByDatabaseExtended(documentationId);
                    context.Dictionary.Add(documentationId, tables);

                    // Prefix match ignoring case. For example, FromLocation "container/data"
                    // matches Location "Container/Data/sales.csv" but not "container/other".
                    var intoTables = tables.Where(o => !string.IsNullOrEmpty(o.Location) &&
                                                       o.Location.StartsWith(model.FromLocation, StringComparison.OrdinalIgnoreCase));

                    if (intoTables != null)
                    {
                        foreach (TableObject intoTable in intoTables)
                        {
                            // The parent of the process is the COPY INTO target, and each matching
                            // source table gets its own process.
                            DataProcessRow process = new DataProcessRow()
                            {
                                Name = "COPY INTO",
                                ParentName = tableRow.Name,
                                ParentSchema = tableRow.Schema,
                                ParentObjectType = tableRow.Type ?? SharedObjectTypeEnum.ObjectType.View,
                                ParentId = tableRow.ObjectId,
                                Source = UserTypeEnum.UserType.Document,
                                LineageSource = LineageSourceEnum.LineageSource.Parser
                            };

                            // Inflow is the storage-side table. Its ObjectType string is parsed,
                            // with View as the fallback when it does not convert.
                            DataFlowRow inflowRow = new DataFlowRow()
                            {
                                RowState = ManagingRowsEnum.ManagingRows.Unchanged,
                                Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow),
                                ObjectType = SharedObjectTypeEnum.StringToType(intoTable.ObjectType) ?? SharedObjectTypeEnum.ObjectType.View,
                                Name = intoTable.Name,
                                Schema = intoTable.Schema,
                                Source = UserTypeEnum.UserType.Document,
                                LineageSource = process.LineageSource,
                                Process = process,
                                ObjectId = intoTable.Id,
                                DatabaseId = intoTable.DatabaseId
                            };
                            process.InflowRows.Add(inflowRow);

                            // Outflow is the COPY INTO target row. A missing ObjectTypeValue falls
                            // back to View.
                            DataFlowRow outflowRow = new DataFlowRow()
                            {
                                RowState = ManagingRowsEnum.ManagingRows.Unchanged,
                                Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow),
                                ObjectType = tableRow.ObjectTypeValue ?? SharedObjectTypeEnum.ObjectType.View,
                                Name = tableRow.Name,
                                Schema = tableRow.Schema,
                                Source = UserTypeEnum.UserType.Document,
                                LineageSource = process.LineageSource,
                                Process = process,
                                ObjectId = tableRow.ObjectId,
                                DatabaseId = tableRow.DatabaseId
                            };
                            process.OutflowRows.Add(outflowRow);

                            // A location matching three tables produces three processes, each with
                            // one inflow and one outflow.
                            dataProcesses.Add(process);
                            ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.Lineage);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// For each external table with a linked source, finds the linked source's table with the same
    /// name (case-sensitive) and builds a "Default process". The outflow is the local table and the
    /// inflow is the linked source table. There is no try here, so exceptions reach the caller's
    /// catch.
    /// </summary>
    private List<DataProcessRow> GetLinkedSourcesLineage()
    {
        var processes = new List<DataProcessRow>();

        foreach (var table in this.SynchronizeParameters.ImportDatabaseRow.TableRows.Where(table => (table.Subtype) == SharedObjectSubtypeEnum.ObjectSubtype.External).ToList())
        {
            // The null-conditional means a null lookup result produces no process for that table,
            // rather than an exception.
            var correspondingLinkedSourceTable = LinkedSourcesHelper.GetTablesForLinkedSourceId(table.LinkedSourceId)
                ?.FirstOrDefault(x => x.Name == table.Name);

            if (correspondingLinkedSourceTable != null)
            {
                var process = new DataProcessRow(new SynchronizationDataProcessObject(table, "Default process"), table)
                {
                    LineageSource = LineageSourceEnum.LineageSource.LinkedSources
                };

                var outFlowRow = new DataFlowRow(process, new SynchronizationDataFlowObject(table, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)))
                {
                    LineageSource = process.LineageSource
                };

                process.OutflowRows.Add(outFlowRow);

                var inFlowRow = new DataFlowRow(process, new SynchronizationDataFlowObject(correspondingLinkedSourceTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                {
                    LineageSource = process.LineageSource
                };

                process.InflowRows.Add(inFlowRow);

                processes.Add(process);
            }
        }

        return processes;
    }

    /// <summary>
    /// Runs DEFAULT_SCHEMA_QUERY on the import row's connection. The cast gives null if the scalar
    /// is not a string.
    /// </summary>
    private string GetDefaultSchema()
    {
        using (var command = CommandsWithTimeout.SqlServer(DEFAULT_SCHEMA_QUERY, this.SynchronizeParameters.ImportDatabaseRow.Connection))
        {
            return command.ExecuteScalar() as string;
        }
    }
}
