/*
 * Reads a SQL Server database's catalog for import. Each catalog query runs over the connection in
 * the synchronize parameters, and every result row becomes a synchronization object: an object,
 * relation, column, trigger, unique constraint, parameter or dependency. Linked sources and data
 * lineage are gathered as well. The Polybase servers are loaded once and shared by linked-source
 * matching and lineage. A synonyms query in GetObjects fills SynonymsCache, which later column,
 * parameter and lineage steps read. GetObjects also stores the default schema that lineage reuses,
 * and linked-source errors wait until ShowMessageOnFinalizingImport reports them.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.DatabasesSupport.DatabaseTypes;
using Brivitro.App.Data.SqlServer.Models;
using Brivitro.App.Data.SqlServer.Polybase;
using Brivitro.App.Helpers.Synonyms;
using static Brivitro.App.StaticData;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Helpers.SqlServer;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.Synonyms;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Model.Data.SqlServerPolybase;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Model.Data.Tables.Triggers;
using Brivitro.Shared.Enums;
using DailogEnums = Brivitro.Shared.Enums.DailogEnums;
using Microsoft.Data.SqlClient;
using Parsers.Domain;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;

using SharedObjectSubtypeEnum = Brivitro.Shared.Enums.SharedObjectSubtypeEnum;
using SharedObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.Data.SqlServer;

/// <summary>
/// The base class supplies SynchronizeParameters, ExceptionHandler, ProgressManager, SynonymsCache
/// and UnitOfWork, which every method here relies on. Each Get method follows the same pattern: run
/// the query, build one model object per row, and wrap the list in a result whose first argument
/// marks success.
/// </summary>
public class SynchronizeSqlServer : SynchronizeDatabaseQuery, ISynchronizeDatabase
{
    #region Consts

    /// <summary>
    /// COALESCE substitutes 'dbo' when SCHEMA_NAME() returns NULL, so the query itself always
    /// yields a schema name.
    /// </summary>
    private const string DEFAULT_SCHEMA_QUERY = $"SELECT COALESCE(SCHEMA_NAME(), 'dbo');";

    #endregion

    #region Fields

    /// <summary>
    /// Built once in the constructor from the same synchronize parameters. It is exposed through
    /// the Commands override, for example to obtain the external dependencies query.
    /// </summary>
    private readonly SynchronizeSqlServerQueryCommands commands;
    /// <summary>
    /// Backing store for ServersAndDataSources. It stays null until that property is first read.
    /// </summary>
    private List<Server> serversAndDataSources;
    /// <summary>
    /// Object types a synonym may point to when it stands for a table-like object. They are handed
    /// to SynonymsBaseObjectsFinder.
    /// </summary>
    private readonly SharedObjectTypeEnum.ObjectType[] tableSynonymsObjectTypes = new[] { SharedObjectTypeEnum.ObjectType.Table, SharedObjectTypeEnum.ObjectType.View };
    /// <summary>
    /// Object types a synonym may point to when it stands for a routine. They are also handed to
    /// SynonymsBaseObjectsFinder.
    /// </summary>
    private readonly SharedObjectTypeEnum.ObjectType[] procedureSynonymsObjectTypes = new[] { SharedObjectTypeEnum.ObjectType.ScalarFunction, SharedObjectTypeEnum.ObjectType.SQLStoredProcedure };
    /// <summary>
    /// Collects exception messages from GetLinkedSources for the whole life of this instance.
    /// Nothing here clears it, and ShowMessageOnFinalizingImport lists its contents.
    /// </summary>
    private readonly List<string> linkedSourceImportErrors = new();

    #endregion

    #region Properties

    public override SynchronizeSqlServerQueryCommands Commands => commands;

    /// <summary>
    /// Subclasses can override this value. GetForkType falls back to it, and GetRelations and
    /// GetDependencies compare the detected fork against it.
    /// </summary>
    protected virtual SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.SqlServer;

    protected virtual bool WithCustomFields => true;

    /// <summary>
    /// Loads the Polybase servers and their data sources lazily, on first access, using the fork
    /// type detected from the version string. GetLinkedSourcesForObjects, GetDataLineage and
    /// GetLinkedSources all read the same cached list.
    /// </summary>
    private List<Server> ServersAndDataSources
    {
        get
        {
            if (serversAndDataSources is null)
            {
                serversAndDataSources = PolybaseHelperShared.LoadServersAndDataSources(
                    SynchronizeParameters.Connection, 
                    SynchronizeParameters.ImportDatabaseRow.DatabaseVersionUpdate,
                    GetForkType());

                return serversAndDataSources;
            }

            return serversAndDataSources;
        }
    }

    #endregion

    #region Constructor

    public SynchronizeSqlServer(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
    {
        commands = new SynchronizeSqlServerQueryCommands(synchronizeParameters);
    }

    /// <summary>
    /// Chooses the product fork by substring tests on the reported DBMS version, and the first
    /// match wins. For example, a string containing "Azure SQL Data Warehouse" gives
    /// AzureSynapseAnalytics before the other tests run. A string matching none of the three falls
    /// back to DatabaseType.
    /// </summary>
    private SharedDatabaseTypeEnum.DatabaseType GetForkType()
    {
        string versionString = SynchronizeParameters.ImportDatabaseRow.DbmsVersion;

        if (versionString.Contains("Azure SQL Data Warehouse"))
        {
            return SharedDatabaseTypeEnum.DatabaseType.AzureSynapseAnalytics;
        }
        else if (versionString.Contains("Microsoft SQL Server"))
        {
            return SharedDatabaseTypeEnum.DatabaseType.SqlServer;
        }
        else if (versionString.Contains("Microsoft SQL Azure "))
        {
            return SharedDatabaseTypeEnum.DatabaseType.AzureSqlDatabase;
        }

        return DatabaseType;
    }

    #endregion

    #region Client methods

    #region Get server time

    /// <summary>
    /// Style 120 of CONVERT formats the date as a 19-character "yyyy-mm-dd hh:mi:ss" string, which
    /// matches the exact invariant-culture parse format. Only the first row is read, and null is
    /// returned when the query yields no row.
    /// </summary>
    public override DateTime? GetServerTime()
    {
        var query = $"SELECT CONVERT(VARCHAR(19), GETDATE(), 120) as date";
        using (SqlCommand command = CommandsWithTimeout.SqlServer(query, SynchronizeParameters.ImportDatabaseRow.Connection))
        using (SqlDataReader reader = command.ExecuteReader())
        {
            while (reader.Read())
            {
                return DateTime.ParseExact(reader["date"] as string, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        return null;
    }

    #endregion

    #region Count methods	

    /// <summary>
    /// A blank query counts as success with nothing read. Sequence counts are skipped, also as
    /// success, when the server's major version is below 12. Cancellation during the read returns
    /// false, and so does any exception after it has gone to the handler.
    /// </summary>
    public override bool CountObjects(ImportQuery query)
    {
        if (String.IsNullOrWhiteSpace(query.Query))
            return true;
        try
        {
            var database = new SqlServerSupport().GetVersion(SynchronizeParameters.Connection);

            // Sequence queries are not run against servers whose version number is below 12; the
            // method reports success without reading.
            if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.Sequence && database.Version < 12)
                return true;
            using (SqlCommand command = CommandsWithTimeout.SqlServer(query.Query, SynchronizeParameters.ImportDatabaseRow.Connection))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        return false;
                    ReadCount(reader);
                }
            }
        }
        catch (System.Exception ex)
        {
            ExceptionHandler?.Handle(ex, errorMessageCaption);
            return false;
        }
        return true;
    }

    #endregion

    #region Get methods

    /// <summary>
    /// Reads every row into an ObjectSynchronizationObject. The loop stops with a failed result as
    /// soon as cancellation is seen. Whenever no exception occurs, the default schema on the import
    /// row is refreshed, even when the query was blank.
    /// </summary>
    public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
    {
        var synchronizationObjects = new List<ObjectSynchronizationObject>();
        try
        {
            if (!String.IsNullOrWhiteSpace(query.Query))
            {
                var database = new SqlServerSupport().GetVersion(SynchronizeParameters.Connection);
                // Same version rule as CountObjects: sequence objects give an empty successful
                // result on versions below 12.
                if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.Sequence && database.Version < 12)
                    return new ObjectsSynchronizationResult(true, synchronizationObjects);
                using (SqlCommand command
                    = CommandsWithTimeout.SqlServer(query.Query, SynchronizeParameters.Connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return new ObjectsSynchronizationResult(false);
                        }

                        var synchObject = new ObjectSynchronizationObject(reader, GetCustomFieldsData());
                        synchronizationObjects.Add(synchObject);
                    }
                }
            }

            // Synonym queries are recognised only by this leading SQL comment marker. For those
            // rows, synonyms are resolved to their base objects and SynonymsCache is replaced.
            if (query.Query.StartsWith("--SynonymsQuery"))
            {
                ProcessSynonymsSynchronizationObjects(synchronizationObjects, importedObjects);
            }

            SynchronizeParameters.ImportDatabaseRow.DefaultSchema = GetDefaultSchema();
        }
        catch (System.Exception ex)
        {
            ExceptionHandler?.Handle(ex: ex, prefixMessage: null, errorMessageCaption, ProgressManager);
            return new ObjectsSynchronizationResult(false);
        }
        return new ObjectsSynchronizationResult(true, synchronizationObjects);
    }


    /// <summary>
    /// Returns an empty successful result without querying when exactly one side is Synapse. For
    /// example, this class (declared SqlServer) connected to Synapse gives true ^ false, so the
    /// query is skipped. A subclass declared as Synapse and connected to Synapse gives true ^ true,
    /// so the query runs.
    /// </summary>
    public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        var synchronizationObjects = new List<RelationSynchronizationObject>();

        if (GetForkType() == SharedDatabaseTypeEnum.DatabaseType.AzureSynapseAnalytics ^ DatabaseType == SharedDatabaseTypeEnum.DatabaseType.AzureSynapseAnalytics)
            return new RelationsSynchronizationResult(true);

        try
        {
            using (SqlCommand command = CommandsWithTimeout.SqlServer(query, SynchronizeParameters.Connection))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var synchObject = new RelationSynchronizationObject(reader, GetCustomFieldsData());
                    synchronizationObjects.Add(synchObject);
                }
            }
        }
        catch (System.Exception ex)
        {
            ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
            return new RelationsSynchronizationResult(false);
        }
        return new RelationsSynchronizationResult(true, synchronizationObjects);
    }

    /// <summary>
    /// The version check always goes through the SQL Server support object, whatever DatabaseType
    /// is. The sequence-columns query is recognised by its "SELECT 'SEQUENCE'" prefix.
    /// </summary>
    public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        var synchronizationObjects = new List<ColumnSynchronizationObject>();

        try
        {
            var database = DatabaseSupportFactory.GetDatabaseSupport(SharedDatabaseTypeEnum.DatabaseType.SqlServer).GetVersion(SynchronizeParameters.Connection);
            if (query.StartsWith("SELECT 'SEQUENCE'") && database.Version < 12)
                return new ColumnsSynchronizationResult(true, synchronizationObjects);
            using (SqlCommand command = CommandsWithTimeout.SqlServer(query, SynchronizeParameters.Connection))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var synchObject = new ColumnSynchronizationObject(reader, GetCustomFieldsData());
                    synchronizationObjects.Add(synchObject);
                }

                // Adds column rows for synonyms by copying those of their base objects, using the
                // synonyms in SynonymsCache. It runs once all rows have been read.
                SynonymsImportHelper.CopyBaseObjectsColumnsToSynonyms(synchronizationObjects, SynonymsCache, SynchronizeParameters.DatabaseId);
            }
        }
        catch (System.Exception ex)
        {
            ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
            return new ColumnsSynchronizationResult(false);
        }
        return new ColumnsSynchronizationResult(true, synchronizationObjects);
    }

    /// <summary>
    /// A blank query gives an empty successful result. Otherwise one trigger object is created per
    /// row.
    /// </summary>
    public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        var synchronizationObjects = new List<TriggerSynchronizationObject>();
        try
        {
            if (!string.IsNullOrWhiteSpace(query))
            {
                using (SqlCommand command = CommandsWithTimeout.SqlServer(query, SynchronizeParameters.Connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var synchObject = new TriggerSynchronizationObject(reader, GetCustomFieldsData());
                        synchronizationObjects.Add(synchObject);
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
            return new TriggersSynchronizationResult(false);
        }
        return new TriggersSynchronizationResult(true, synchronizationObjects);
    }

    /// <summary>
    /// Same pattern as GetTriggers: a blank query yields success with an empty list.
    /// </summary>
    public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        var synchronizationObjects = new List<UniqueConstraintSynchronizationObject>();
        try
        {
            if (!string.IsNullOrWhiteSpace(query))
            {
                using (SqlCommand command = CommandsWithTimeout.SqlServer(query, SynchronizeParameters.Connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var synchObject = new UniqueConstraintSynchronizationObject(reader, GetCustomFieldsData());
                        synchronizationObjects.Add(synchObject);
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
            return new UniqueConstraintsSynchronizationResult(false);
        }
        return new UniqueConstraintsSynchronizationResult(true, synchronizationObjects);
    }

    /// <summary>
    /// One parameter object is built per row, and then base-object parameters are copied onto the
    /// cached synonyms, as columns are in GetColumns.
    /// </summary>
    public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
    {
        var synchronizationObjects = new List<Model.Data.Procedures.Parameters.ParameterSynchronizationObject>();
        try
        {
            if (!string.IsNullOrWhiteSpace(query))
            {
                using (SqlCommand command = CommandsWithTimeout.SqlServer(query, SynchronizeParameters.Connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var synchObject = new Model.Data.Procedures.Parameters.ParameterSynchronizationObject(reader, GetCustomFieldsData());
                        synchronizationObjects.Add(synchObject);
                    }

                    SynonymsImportHelper.CopyBaseObjectsParametersToSynonyms(synchronizationObjects, SynonymsCache, SynchronizeParameters.DatabaseId);
                }
            }
        }
        catch (System.Exception ex)
        {
            ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
            return new ParametersSynchronizationResult(false);
        }
        return new ParametersSynchronizationResult(true, synchronizationObjects);
    }

    /// <summary>
    /// Runs only when the detected fork equals DatabaseType. Otherwise it reports success with no
    /// dependencies.
    /// </summary>
    public override DependenciesSynchronizationResult GetDependencies(string query)
    {
        if(GetForkType() != DatabaseType)
            return new DependenciesSynchronizationResult(true);

        // The given query is replaced by the external dependencies query only when SELECT is
        // granted on both catalog views. Otherwise the caller's query runs unchanged.
        if (CheckIfHasSelectPermissionForObject("sys.sql_expression_dependencies") &&
            CheckIfHasSelectPermissionForObject("sys.servers"))
        {
            query = Commands.GetExternalDependenciesQuery();
        }
        var synchronizationObjects = new List<Model.Data.Dependencies.DependencySynchronizationObject>();
        try
        {
            if (!string.IsNullOrWhiteSpace(query))
            {
                using (SqlCommand command = CommandsWithTimeout.SqlServer(query, SynchronizeParameters.Connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var synchObject = new Model.Data.Dependencies.DependencySynchronizationObject(reader);
                        synchronizationObjects.Add(synchObject);
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
            return new DependenciesSynchronizationResult(false);
        }
        return new DependenciesSynchronizationResult(true, synchronizationObjects);
    }

    /// <summary>
    /// HAS_PERMS_BY_NAME returns 1 when the permission is held. Any other result, including NULL or
    /// a value that does not parse as an int, gives false.
    /// </summary>
    private bool CheckIfHasSelectPermissionForObject(string objectName)
    {
        using (SqlCommand command = CommandsWithTimeout.SqlServer("SELECT HAS_PERMS_BY_NAME (@object_name, 'OBJECT', 'SELECT')", SynchronizeParameters.ImportDatabaseRow.Connection))
        {
            command.Parameters.AddWithValue("object_name", objectName);
            var result = command.ExecuteScalar();
            return int.TryParse(result?.ToString(), out int intResult) && intResult == 1;
        }
    }

    #endregion

    /// <summary>
    /// Runs two independent passes, each with its exceptions swallowed so a failure in one does not
    /// stop the other. The first pass links Polybase external tables. The second links objects of
    /// type Other whose Tag carries a LinkedSourceRow.
    /// </summary>
    public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
    {
        // External Polybase tables are linked to the Linked Sources from Polybase settings.
        try
        {
            foreach (var server in ServersAndDataSources)
            {
                foreach (var dataSource in server.DataSources)
                {
                    foreach (var externalTable in dataSource.Tables)
                    {
                        // The match on schema and name ignores case, and only the first matching
                        // object is updated.
                        var objectRow = objects.FirstOrDefault(x => 
                            x.Schema.Equals(externalTable.ExternalTableSchema, StringComparison.InvariantCultureIgnoreCase)
                            && x.Name.Equals(externalTable.ExternalTableName, StringComparison.InvariantCultureIgnoreCase));
                        if (objectRow is not null)
                        {
                            // The linked source is looked up by the name "<server>_<database>",
                            // for example "srv1_Sales". The lookup result is assigned even when it
                            // is null.
                            int? linkedSourceId = linkedSourceIdResolver.FindIdByName(server.Name + "_" + dataSource.DatabaseName);
                            objectRow.LinkedSourceId = linkedSourceId;
                        }
                    }
                }
            }
        }
        catch { }

        try
        {
            // Tables coming from linked servers are linked to the linked server
            foreach (var objectRow in objects.Where(x => x.Type == SharedObjectTypeEnum.ObjectType.Other && x.Tag is LinkedSourceRow).ToList())
            {
                objectRow.LinkedSourceId = ((LinkedSourceRow)objectRow.Tag).Id;
            }
        }
        catch { }
    }

    /// <summary>
    /// Gathers lineage from three sources in turn: new external tables, the SQL parser, and
    /// synonyms. Each runs through TryGenerateLineage, so one failing does not stop the others.
    /// Returns null instead of an empty list when no process was produced.
    /// </summary>
    public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
    {
        List<DataProcessRow> dataProcesses = new List<DataProcessRow>();

        var writer = LineageLoggerManager.GetLogWriter();

        TryGenerateLineage(() =>
        {
            // Only Polybase external tables marked New in this synchronization are passed to the
            // lineage helper.
            var externalTables = SynchronizeParameters.ImportDatabaseRow.TableRows
                .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Table &&
                x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.ExternalTable &&
                x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New);

            dataProcesses.AddRange(PolybaseHelper.GetExternalTablesLineage(externalTables, ServersAndDataSources, cancellationToken, ProgressManager));
        },
        "external tables", writer);

        TryGenerateLineage(() =>
        {
            // Prefers the default schema stored by GetObjects and queries the server only when it
            // is null or empty.
            var defaultSchema = SynchronizeParameters.ImportDatabaseRow.DefaultSchema;
            if (String.IsNullOrEmpty(defaultSchema))
                defaultSchema = GetDefaultSchema();
            dataProcesses.AddRange(DataFlowHelper.DefaultDataLineageFromParser(SynchronizeParameters.ImportDatabaseRow, defaultSchema, SqlDialect.Value, dataLineageCache, cancellationToken, SynchronizeParameters, ProgressManager));
        },
        "parser", writer);

        TryGenerateLineage(() => 
        {
            dataProcesses.AddRange(SynonymsImportHelper.GetDataLineageForSynonyms(SynonymsCache, SynchronizeParameters.TableRows, ProgressManager));
        },
        "synonyms", writer);

        // Releases the log writer only after all three sources have run.
        LineageLoggerManager.StopUsingLogWriter(writer);

        return dataProcesses.Count > 0 ? dataProcesses : null;
    }

    /// <summary>
    /// Logs the start and end of one lineage source. Any exception is written to the log by message
    /// and swallowed, so callers continue with whatever was already added.
    /// </summary>
    private static void TryGenerateLineage(Action lineageAction, string lineageSourceName, LineageLoggerManager.TextWriterWrapper writer)
    {
        try
        {
            writer.WriteLine($"Start generating lineage from {lineageSourceName}");
            lineageAction.Invoke();
            writer.WriteLine($"Generated lineage from {lineageSourceName}");
        }
        catch (Exception exception)
        {
            writer.WriteLine($"EXCEPTION while creating lineage from {lineageSourceName}: {exception.Message}");
        }
    }

    /// <summary>
    /// Combines Polybase linked sources, job-related linked sources and, on plain SQL Server only,
    /// the server's linked servers. Each step has its own catch that records the message for the
    /// final warning instead of failing, so the successful parts are still returned.
    /// </summary>
    public override List<LinkedSourceRow> GetLinkedSources()
    {
        var linkedSources = new List<LinkedSourceRow>();
        var documentationObjects = UnitOfWork.Database.GetData();
        try
        {
            linkedSources.AddRange(PolybaseHelper.GetLinkedSources(SynchronizeParameters.ImportDatabaseRow.IdValue, documentationObjects, ServersAndDataSources));
        }
        catch(Exception ex)
        {
            linkedSourceImportErrors.Add(ex.Message);
        }
        try
        {
            linkedSources.AddRange(PolybaseHelper.GetLinkedSourcesForJobs(SynchronizeParameters.ImportDatabaseRow.IdValue, documentationObjects, SynchronizeParameters.TableRows));
        }
        catch (Exception ex)
        {
            linkedSourceImportErrors.Add(ex.Message);
        }
        try
        {
            // This fork check asks the server directly instead of parsing the stored version
            // string the way GetForkType does.
            var forkType = new SqlServerSupport().GetForkType(SynchronizeParameters.Connection, false);
            if (forkType.HasValue && forkType.Value == SharedDatabaseTypeEnum.DatabaseType.SqlServer)
                linkedSources.AddRange(GetLinkedServers());
        }
        catch (Exception ex)
        {
            linkedSourceImportErrors.Add(ex.Message);
        }
        return linkedSources;
    }

    /// <summary>
    /// Resolves each synonym row's definition to a qualified base object name and database id, then
    /// searches the already imported objects for its base object. When a base object is found, its
    /// type and subtype are copied onto the row. Rows without a name, schema or definition are
    /// passed over.
    /// </summary>
    private void ProcessSynonymsSynchronizationObjects(List<ObjectSynchronizationObject> synchronizationObjects, IEnumerable<ObjectSynchronizationObject> importedObjects)
    {
        SynonymsBaseObjectsFinder finder = new SynonymsBaseObjectsFinder(SynchronizeParameters.DatabaseId, importedObjects, tableSynonymsObjectTypes, procedureSynonymsObjectTypes);
        List<Synonym> synonyms = new List<Synonym>();

        var databasesWithDescription = UnitOfWork.Database.GetData();
        var linkedSourcesWithoutDescription = UnitOfWork.LinkedSources.GetLinkedSourcesByDatabaseWithoutDescription(SynchronizeParameters.DatabaseId);

        foreach (ObjectSynchronizationObject synchObject in synchronizationObjects)
        {
            if (synchObject is null 
                || synchObject.Name.IsNullOrEmpty() 
                || synchObject.Schema.IsNullOrEmpty() 
                || synchObject.Definition.IsNullOrEmpty())
                continue;

            ObjectQualifiedName synonymDefinition = SqlServerHelper.ParseName(synchObject.Definition);

            int? baseObjectDatabaseId = SqlServerHelper.GetBaseObjectDatabaseId(synonymDefinition, linkedSourcesWithoutDescription, databasesWithDescription, SynchronizeParameters);

            // When the base object lives in this database and the definition omits a schema, "dbo"
            // is assumed. For example, "MyTable" resolves to dbo.MyTable.
            if (baseObjectDatabaseId == SynchronizeParameters.DatabaseId && synonymDefinition.Schema is null)
            {
                synonymDefinition.Schema = "dbo";
            }

            Synonym synonym = new Synonym(synchObject.Name, synchObject.Schema, synchObject.DatabaseName, synonymDefinition.Name, synonymDefinition.Schema, baseObjectDatabaseId);
            finder.SearchForSynonymBaseObject(synonym);

            // Type and subtype are written only when the finder set both. A type with no subtype
            // leaves the row unchanged.
            if (synonym.Type.HasValue)
            {
                if (synonym.Subtype.HasValue)
                {
                    synchObject.Type = SharedObjectTypeEnum.TypeToString(synonym.Type);
                    synchObject.Subtype = SharedObjectSubtypeEnum.TypeToString(synonym.Type, synonym.Subtype);
                }
            }

            synonyms.Add(synonym);
        }

        // The cache is replaced with every synonym built in this pass, whether or not its base
        // object was found.
        SynonymsCache = synonyms;

        // Drops each object whose Type is still null or empty after resolution. This includes
        // skipped rows and synonyms left without a type.
        synchronizationObjects.RemoveAll(x => x.Type.IsNullOrEmpty());
    }

    /// <summary>
    /// Reads linked servers from master.sys.servers, left-joined to linked_logins. A server with
    /// several login mappings produces one row, and so one LinkedSourceRow, per mapping. A server
    /// with none still produces a row with a NULL remote name.
    /// </summary>
    private List<LinkedSourceRow> GetLinkedServers()
    {
        List<LinkedSourceRow> linkedServers = new();
        using (SqlCommand command = CommandsWithTimeout.SqlServer(@"SELECT
	 [s].[name],
	 [s].[provider],
	 [s].[product],
	 CASE
		WHEN [s].[product] = 'SQL Server' THEN [s].[data_source]
		ELSE NULL
	 END AS [HOST],
	 [s].[data_source],
	 [s].[provider_string],
	 [s].[location],
	 [s].[catalog],
	 [l].[remote_name]
FROM
	master.sys.servers s
LEFT JOIN
	master.sys.linked_logins l ON l.server_id = s.server_id
WHERE is_linked = 1;", SynchronizeParameters.ImportDatabaseRow.Connection))
        using (SqlDataReader reader = command.ExecuteReader())
        {
            while (reader.Read())
            {
                var connectionDetails = GetConnectionDetails(reader);
                LinkedSourceRow linked = new LinkedSourceRow(reader["name"].ToString(), SynchronizeParameters.ImportDatabaseRow.IdValue, UserTypeEnum.UserType.User, null, connectionDetails, null, null, null, null);
                linkedServers.Add(linked);
            }
        }
        return linkedServers;
    }

    /// <summary>
    /// Maps display labels to the columns of the current reader row. The reader must still be
    /// positioned on that row when Build is called.
    /// </summary>
    private IList<Model.Data.LinkedSources.IConnectionDetailRow> GetConnectionDetails(SqlDataReader reader)
    {
        var connectionDetailsBuilder = new ConnectionDetailBuilder(reader);
        connectionDetailsBuilder
            .Add("Provider", "provider")
            .Add("Product", "product")
            .Add("Host", "HOST")
            .Add("Data source", "data_source")
            .Add("Provider string", "provider_string")
            .Add("Location", "location")
            .Add("Catalog", "catalog")
            .Add("Remote name", "remote_name");
        return connectionDetailsBuilder.Build();
    }

    /// <summary>
    /// Uses the import row's connection. Because of COALESCE, a query result is 'dbo' rather than
    /// NULL when no schema name is returned.
    /// </summary>
    private string GetDefaultSchema()
    {
        using (SqlCommand command = CommandsWithTimeout.SqlServer(DEFAULT_SCHEMA_QUERY, SynchronizeParameters.ImportDatabaseRow.Connection))
        {
            return command.ExecuteScalar() as string;
        }
    }

    /// <summary>
    /// Shows a single warning only when linked-source errors were recorded. errorCount counts error
    /// groups, not individual errors. Messages are numbered from 1: two recorded errors become
    /// lines "1. ..." and "2. ...".
    /// </summary>
    public override void ShowMessageOnFinalizingImport()
    {
        StringBuilder stringBuilder = new StringBuilder("Following errors occured during import: " + Environment.NewLine);
        int errorCount = 0;

        if(linkedSourceImportErrors.Any())
        {
            stringBuilder.Append("Errors during Linked Sources synchronization:" + Environment.NewLine);
            for (int i = 1; i <= linkedSourceImportErrors.Count; i++)
            {
                stringBuilder.Append($"{i}. {linkedSourceImportErrors[i - 1]}{Environment.NewLine}");
            }
            errorCount++;
        }

        if (errorCount > 0)
            ExceptionHandler?.ShowMessageBox(stringBuilder.ToString(), "Sql Server import issue", DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Warning);
    }

    #endregion
}
