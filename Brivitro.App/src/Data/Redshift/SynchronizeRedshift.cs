/*
 * Reads Amazon Redshift metadata over Npgsql connections for an import. It turns the rows of each
 * object, column, relation, unique-constraint, parameter and dependency query into synchronization
 * objects, and sends failures to the shared exception handler. COPY history is read once per
 * instance and merged into the object list, and stored COPY objects missing from the server's list
 * are kept. Linked sources are built in a fixed order from COPY locations, external tables and
 * external schemas; shared lists let later steps skip or pick up what earlier ones left. Lineage
 * joins linked-source processes, COPY processes and parser output, matching locations through a
 * static per-database object cache.
 */
using Autofac;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Redshift;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.RedashConnector.Models;
using Brivitro.Shared.Enums;
using Npgsql;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;

namespace Brivitro.App.Data.Redshift
{
    /// <summary>
    /// Runs the Redshift steps of a synchronization; the base class supplies the parameters,
    /// exception handler, progress manager and custom field data used throughout.
    /// </summary>
    internal class SynchronizeRedshift : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Created once in the constructor from the same parameters and returned by the overridden
        /// Commands property, so every query text comes from this one instance.
        /// </summary>
        private readonly SynchronizeRedshiftQueryCommands commands;
        /// <summary>
        /// Null until RedshiftCopyCommands is first read; after that it holds the server's COPY
        /// list for the life of this instance.
        /// </summary>
        private List<RedshiftCopyObject> redshiftCopyCommands;
        /// <summary>
        /// Created on first use of UnitOfWork and then reused by the COPY reconciliation and both
        /// lineage builders.
        /// </summary>
        private Owned<IConcurrentUnitOfWork> unitOfWork;
        /// <summary>
        /// Static, so it is shared by every instance. This class adds entries and never removes
        /// them, so each database's object list is loaded once and later changes to that database
        /// are not seen through it.
        /// </summary>
        private static readonly Dictionary<int, List<TableObject>> databaseObjectsCache = new();
        /// <summary>
        /// Set once the COPY objects have been appended in GetObjects, so later GetObjects calls on
        /// this instance do not add them a second time.
        /// </summary>
        private bool areCopyCommandsImported = false;
        /// <summary>
        /// Holds the queries from GetObjects that failed with a PostgresException.
        /// ShowMessageOnFinalizingImport lists them at the end instead of stopping the import.
        /// </summary>
        private readonly List<ImportQuery> queryErrors = new();
        /// <summary>
        /// Type strings of the documented databases that count as candidates when COPY and
        /// external-table locations are matched to known objects.
        /// </summary>
        private static readonly List<string> databaseTypesForExternalTablesLineage = new(2)
        {
            TypeToString(DatabaseType.Redshift),
            TypeToString(DatabaseType.AWSGlue)
        };
        /// <summary>
        /// Documented databases with this host value are skipped by GetMatchingExternalSources, so
        /// their objects are never taken as the source of a location.
        /// </summary>
        private const string FORBIDDEN_HOST_NAME = "MANUAL";

        public override SynchronizeRedshiftQueryCommands Commands { get { return commands; } }

        public SynchronizeRedshift(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            commands = new SynchronizeRedshiftQueryCommands(synchronizeParameters);
        }

        /// <summary>
        /// Runs the COPY list query only on first access. GetLinkedSourcesFromCOPY and
        /// GetCopyCommands therefore share one result.
        /// </summary>
        public List<RedshiftCopyObject> RedshiftCopyCommands
        {
            get
            {
                if (redshiftCopyCommands == null)
                {
                    redshiftCopyCommands = GetRedshiftCopyCommands();
                }

                return redshiftCopyCommands;
            }
        }

        /// <summary>
        /// Created by the application's concurrent unit-of-work factory on first access; this class
        /// only reads through Value.
        /// </summary>
        public Owned<IConcurrentUnitOfWork> UnitOfWork
        {
            get
            {
                if (unitOfWork == null)
                {
                    unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create();
                }

                return unitOfWork;
            }
        }

        /// <summary>
        /// Cache-first lookup. A miss loads the database's extended object list through the
        /// application-wide unit of work and stores it, even when the list is empty.
        /// </summary>
        private List<TableObject> GetDatabaseObjectsById(int databaseId)
        {
            if (!databaseObjectsCache.TryGetValue(databaseId, out var cachedObjects))
            {
                cachedObjects = App.StaticData.UnitOfWork.Table.GetObjectsByDatabaseExtended(databaseId);
                databaseObjectsCache[databaseId] = cachedObjects;
            }
            return cachedObjects;
        }


        /// <summary>
        /// Wraps each row of the COPY list query in a RedshiftCopyObject. Nothing is caught here,
        /// so a failing query reaches whichever caller first reads RedshiftCopyCommands.
        /// </summary>
        private List<RedshiftCopyObject> GetRedshiftCopyCommands()
        {
            var results = new List<RedshiftCopyObject>();
            
            using (var command = CommandsWithTimeout.Redshift(Commands.CopyListQuery(), SynchronizeParameters.Connection))
            using (var reader = command.ExecuteReader(CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    var copy = new RedshiftCopyObject(reader);
                    results.Add(copy);
                }
                return results;
            }
        }

        /// <summary>
        /// Returns an empty list for a null argument without touching the server. Otherwise it
        /// reads the rows of the external schema source query built for the given schema names.
        /// </summary>
        private List<RedshiftExternalSchemaSource> GetExternalSources(List<string> externalSchemasSources)
        {
            var results = new List<RedshiftExternalSchemaSource>();
            if (externalSchemasSources == null)
            {
                return results;
            }

            // Only the first command text produced for the schema list is executed.
            using (var command = CommandsWithTimeout.Redshift(Commands.GetExternalSchemaSources(externalSchemasSources).FirstOrDefault(), SynchronizeParameters.Connection))
            using (var reader = command.ExecuteReader(CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    var copy = new RedshiftExternalSchemaSource(reader);
                    results.Add(copy);
                }
                return results;
            }

        }

        public override DateTime? GetServerTime()
        {
            // The server formats sysdate as text so that ParseExact below can read it with a fixed
            // pattern and the invariant culture. Example: "2020-03-04 05:06:07" becomes 4 March,
            // 05:06:07.
            using (var command = CommandsWithTimeout.Redshift("select to_char(sysdate, 'YYYY-MM-DD HH24:MI:SS') as date", SynchronizeParameters.ImportDatabaseRow.Connection))
            using (var reader = command.ExecuteReader(CommandBehavior.Default))
            {
                if (reader.Read())
                {
                    return DateTime.ParseExact(reader["date"] as string, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            // Reached when the query returns no row.
            return null;
        }

        public override bool CountObjects(ImportQuery query)
        {
            // A blank query counts as success and nothing is run.
            if (!string.IsNullOrWhiteSpace(query.Query))
            {
                try
                {
                    using (var command = CommandsWithTimeout.Redshift(query.Query, SynchronizeParameters.ImportDatabaseRow.Connection))
                    using (var reader = command.ExecuteReader(CommandBehavior.Default))
                    {
                        while (reader.Read())
                        {
                            // Cancellation is checked before each row, so a cancelled run stops
                            // partway and reports false; counts already read stay as ReadCount
                            // left them.
                            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                            {
                                return false;
                            }

                            ReadCount(reader);
                        }
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the object rows and, on the first call that asks for COPY history, appends the
        /// COPY objects. A PostgresException does not fail the call.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            var results = new List<ObjectSynchronizationObject>();
            try
            {
                if (!string.IsNullOrWhiteSpace(query.Query))
                {
                    using (var command = CommandsWithTimeout.Redshift(query.Query, SynchronizeParameters.Connection))
                    using (var reader = command.ExecuteReader(CommandBehavior.Default))
                    {
                        while (reader.Read())
                        {
                            // Cancellation discards every row read so far and returns a failed
                            // result.
                            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                            {
                                return new ObjectsSynchronizationResult(false);
                            }
                            var row = new ObjectSynchronizationForRedshift(reader, GetCustomFieldsData());
                            results.Add(row);
                        }
                    }
                }

                // If the object query throws first, this step is skipped and the flag stays false,
                // so the COPY objects are added on a later call.
                if (!areCopyCommandsImported && SynchronizeParameters.ImportCopyHistory)
                {
                    results.AddRange(GetCopyCommands());
                    areCopyCommandsImported = true;
                }
            }
            catch (Npgsql.PostgresException)
            {
                queryErrors.Add(query);
            }
            catch (Exception e)
            {
                // Any other exception is reported without a message text and fails the whole
                // result.
                ExceptionHandler?.Handle(e, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }
            return new ObjectsSynchronizationResult(true, results);
        }

        /// <summary>
        /// Builds objects from the server's COPY list and then appends stored COPY objects that the
        /// list no longer contains.
        /// </summary>
        private List<ObjectSynchronizationObject> GetCopyCommands()
        {
            var newCopyCommands = new List<ObjectSynchronizationObject>();

            if (RedshiftCopyCommands != null)
            {
                newCopyCommands = RedshiftCopyCommands.Select(copy => new ObjectSynchronizationForRedshift(copy, GetCustomFieldsData()) as ObjectSynchronizationObject).ToList();
            }

            AddCopyCommandsLostInRedshiftLogs(SynchronizeParameters.DatabaseId, newCopyCommands);

            return newCopyCommands;
        }

        /// <summary>
        /// Keeps COPY objects that are stored for this database but missing from the server's
        /// current list; newCopyCommands is changed in place. Example: server IDs {10, 11}, stored
        /// IDs {9, 10}; stored 9 is appended and stored 10 is not, because the server's copy is
        /// already present.
        /// </summary>
        private void AddCopyCommandsLostInRedshiftLogs(int databaseId, List<ObjectSynchronizationObject> newCopyCommands)
        {
            List<TableObject> existingCopyCommands = UnitOfWork.Value.Table.GetObjectsByDatabaseAndObjectType(databaseId, SharedObjectTypeEnum.ObjectType.CopyCommand);
            // With nothing stored there is nothing to carry over.
            if (existingCopyCommands.IsNullOrEmpty())
            {
                return;
            }

            // A HashSet makes each stored-object check a constant-time lookup on ExternalId.
            var newExternalIds = newCopyCommands.Select(x => x.ExternalId).ToHashSet();
            var matchingCopyCommands = existingCopyCommands
                .Where(tableObject => !newExternalIds.Contains(tableObject.ExternalId))
                .Select(tableObject => new ObjectSynchronizationObject(tableObject));

            newCopyCommands.AddRange(matchingCopyCommands);
        }

        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var results = new List<ColumnSynchronizationObject>();
            try
            {
                using (var command = CommandsWithTimeout.Redshift(query, SynchronizeParameters.ImportDatabaseRow.Connection))
                using (var reader = command.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        var row = new ColumnWithTableTypeSynchronizationObject(reader, GetCustomFieldsData());
                        results.Add(row);
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new ColumnsSynchronizationResult(false);
            }
            return new ColumnsSynchronizationResult(true, results);
        }

        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var results = new List<Model.Data.Tables.Relations.RelationSynchronizationObject>();
            try
            {
                using (var command = CommandsWithTimeout.Redshift(query, SynchronizeParameters.ImportDatabaseRow.Connection))
                using (var reader = command.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        var row = new Model.Data.Tables.Relations.RelationSynchronizationObject(reader, GetCustomFieldsData());
                        results.Add(row);
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new RelationsSynchronizationResult(false);
            }
            return new RelationsSynchronizationResult(true, results);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var results = new List<Model.Data.Tables.Constraints.UniqueConstraintSynchronizationObject>();
            try
            {
                using (var command = CommandsWithTimeout.Redshift(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        var row = new Model.Data.Tables.Constraints.UniqueConstraintSynchronizationObject(reader, GetCustomFieldsData());
                        results.Add(row);
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new UniqueConstraintsSynchronizationResult(false);
            }
            return new UniqueConstraintsSynchronizationResult(true, results);
        }

        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            // When parameters cannot be read, a successful empty result is returned without
            // running the query.
            if (!canReadParameters)
            {
                return new ParametersSynchronizationResult(true);
            }

            var results = new List<Model.Data.Procedures.Parameters.ParameterSynchronizationObject>();
            try
            {
                using (var command = CommandsWithTimeout.Redshift(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        var row = new Model.Data.Procedures.Parameters.ParameterSynchronizationObject(reader, GetCustomFieldsData());
                        results.Add(row);
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are reported, but the result still carries the success flag with no
                // rows, unlike the other Get methods, which return false.
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new ParametersSynchronizationResult(true);
            }
            return new ParametersSynchronizationResult(true, results);
        }

        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            var results = new List<Model.Data.Dependencies.DependencySynchronizationObject>();
            try
            {
                using (var command = CommandsWithTimeout.Redshift(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        // Dependency rows are built without custom field data, unlike the other
                        // row types here.
                        var row = new Model.Data.Dependencies.DependencySynchronizationObject(reader);
                        results.Add(row);
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new DependenciesSynchronizationResult(false);
            }
            return new DependenciesSynchronizationResult(true, results);
        }

        /// <summary>
        /// The order matters. COPY locations go into addedSources first, so an external table with
        /// the same location is skipped. External tables without a location add their schemas to
        /// externalSchemasSources, and the last step reads that list.
        /// </summary>
        public override List<LinkedSourceRow> GetLinkedSources()
        {
            var linkedSources = new List<LinkedSourceRow>();

            var addedSources = new List<string>();
            var externalSchemasSources = new List<string>();
            var databasesList = App.StaticData.UnitOfWork.Database.GetData();

            // COPY-based sources are built only when COPY history is imported, which matches
            // GetObjects.
            if (SynchronizeParameters.ImportCopyHistory)
            {
                GetLinkedSourcesFromCOPY(addedSources, databasesList, linkedSources);
            }

            GetLinkedSourcesFromExternalTables(addedSources, databasesList, externalSchemasSources, linkedSources);

            GetLinkedSourcesFromExternalSchemas(externalSchemasSources, databasesList, linkedSources);

            return linkedSources;
        }

        /// <summary>
        /// Sets LinkedSourceId on objects of the External or AmazonRedshift subtype. The keys match
        /// the names that GetLinkedSources builds for these objects.
        /// </summary>
        public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
        {
            if (objects.IsNullOrEmpty() || linkedSourceIdResolver == null)
                return;

            var sourcesObjects = objects
                ?.Where(x => x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.External || x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.AmazonRedshift)
                .ToList();

            if (sourcesObjects is null)
                return;

            foreach (var obj in sourcesObjects)
            {
                // COPY objects are looked up by the "COPY " name given in
                // GetLinkedSourcesFromCOPY; other objects are looked up by their raw location.
                string key = obj.Type == SharedObjectTypeEnum.ObjectType.Copy ? GetCopyName(obj.Location) : obj.Location;
                var linkedSourceId = linkedSourceIdResolver.FindIdByName(key);
                // External objects with no source found by name fall back to the source recorded
                // for their schema, as created from external schemas.
                if (obj.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.External)
                    linkedSourceId ??= linkedSourceIdResolver.FindByDefaultSchema(obj.Schema);

                obj.LinkedSourceId = linkedSourceId;
            }
        }

        /// <summary>
        /// Combines three lineage sources: processes from linked-source tables, processes from COPY
        /// commands, and the SQL parser output for the imported database.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            var dataFlowRows = new List<DataProcessRow>();
            // A cancellation that is already requested returns an empty list before any work
            // starts.
            if (cancellationToken.IsCancellationRequested)
            {
                return dataFlowRows;
            }

            dataFlowRows.AddRange(GetDataLineageFromLinkedSources(SynchronizeParameters.ImportDatabaseRow.TableRows));
            dataFlowRows.AddRange(GetDataLineageFromCopyCommand());
            try
            {
                dataFlowRows.AddRange(DataFlowHelper.DefaultDataLineageFromParser(SynchronizeParameters.ImportDatabaseRow, string.Empty,
                    SqlDialect.Value, dataLineageCache, cancellationToken, SynchronizeParameters, ProgressManager));
            }
            catch
            {
                return null;
            }
            return dataFlowRows;
        }

        /// <summary>
        /// No trigger query is run; this returns a successful result with no rows.
        /// </summary>
        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        /// <summary>
        /// Shows one message box listing every query recorded by GetObjects, numbered from 1, with
        /// each query's object type in plural form and its text.
        /// </summary>
        public override void ShowMessageOnFinalizingImport()
        {
            if (queryErrors.Count == 0)
            {
                return;
            }

            var errorMessage = new StringBuilder();
            errorMessage.AppendLine("Following errors occurred during import:");
            errorMessage.AppendLine();
            
            errorMessage.AppendLine("Some queries failed during import:");
            for (var i = 0; i < queryErrors.Count; i++)
            {
                var objectTypePlural = FilterObjectTypeEnum.GetDisplayNamePlural(queryErrors[i].ObjectType);
                errorMessage.AppendLine($"{i + 1}. {objectTypePlural} query:");
                errorMessage.AppendLine(queryErrors[i].Query);
                errorMessage.AppendLine();
            }
            
            ExceptionHandler?.ShowMessageBox(errorMessage.ToString(), "Amazon Redshift import issue");
        }

        /// <summary>
        /// Adds one linked source per distinct COPY location, named "COPY " plus the location. Its
        /// database is the first documented Redshift or AWS Glue database that has an object whose
        /// location starts with the COPY location.
        /// </summary>
        public void GetLinkedSourcesFromCOPY(List<string> addedSources, List<DocumentationObject> databasesList, List<LinkedSourceRow> linkedSources)
        {
            if (databasesList == null || addedSources == null || linkedSources == null)
            {
                return;
            }

            var linkedDatabasesList = databasesList.Where(db => databaseTypesForExternalTablesLineage.Contains(db.Type));

            foreach (var copy in RedshiftCopyCommands)
            {
                // addedSources holds raw locations, so duplicate COPY locations, and later
                // external tables with the same location, produce no second row.
                if (!addedSources.Contains(copy.Location))
                {
                    var matchedDataSource = GetMatchingExternalSources(linkedDatabasesList, copy.Location).FirstOrDefault();

                    addedSources.Add(copy.Location);
                    linkedSources.Add(new LinkedSourceRow(GetCopyName(copy.Location), SynchronizeParameters.ImportDatabaseRow.IdValue, UserTypeEnum.UserType.Objectflow, databaseId: matchedDataSource?.DatabaseId));
                }
            }
        }

        /// <summary>
        /// Adds one linked source per distinct non-empty external table location. Tables without a
        /// location contribute their schema name, once each, to externalSchemasSources.
        /// </summary>
        public void GetLinkedSourcesFromExternalTables(List<string> addedSources, List<DocumentationObject> databasesList, List<string> externalSchemasSources, List<LinkedSourceRow> linkedSources)
        {
            if (addedSources == null || databasesList == null || externalSchemasSources == null || linkedSources == null)
            {
                return;
            }

            var externalTables = SynchronizeParameters.ImportDatabaseRow.TableRows
                .Where(x => x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.External)
                .ToList();

            var linkedDatabasesList = databasesList.Where(db => databaseTypesForExternalTablesLineage.Contains(db.Type));

            foreach (var externalTable in externalTables)
            {
                if (addedSources.Contains(externalTable.Location))
                {
                    continue;
                }

                // The schema is kept so that GetLinkedSourcesFromExternalSchemas can look up its
                // source on the server, and no row is added here.
                if (externalTable.Location.IsNullOrEmpty())
                {
                    if (!externalSchemasSources.Contains(externalTable.Schema))
                    {
                        externalSchemasSources.Add(externalTable.Schema);
                    }
                    continue;
                }

                // Uses the same prefix match as the COPY step: the first object from an allowed
                // database whose location starts with this table's location supplies databaseId.
                var matchedDataSource = GetMatchingExternalSources(linkedDatabasesList, externalTable.Location).FirstOrDefault();

                addedSources.Add(externalTable.Location);
                linkedSources.Add(new LinkedSourceRow(externalTable.Location, SynchronizeParameters.ImportDatabaseRow.IdValue, UserTypeEnum.UserType.Objectflow, databaseId: matchedDataSource?.DatabaseId));
            }
        }

        /// <summary>
        /// Reads the sources of the collected external schemas from the server. Non-Kinesis sources
        /// become named connection rows, and Kinesis sources become ingestion rows found through
        /// local objects.
        /// </summary>
        public void GetLinkedSourcesFromExternalSchemas(List<string> externalSchemasSources, List<DocumentationObject> databasesList, List<LinkedSourceRow> linkedSources)
        {
            if (externalSchemasSources == null || databasesList == null || linkedSources == null)
            {
                return;
            }

            foreach (var source in GetExternalSources(externalSchemasSources))
            {
                // Non-Kinesis sources without Options are skipped without a row.
                if (source.ConnectionType != DataSourceConnectionTypes.Kinesis.ToString())
                {
                    if (source.Options != null)
                    {
                        // A documented database matches only when its name equals the source
                        // database and its Host equals the source Uri.
                        var matchedDataSource = databasesList.Where(x => x.Name == source.DatabaseName && x.Host == source.Options.Uri)
                            .FirstOrDefault();
                        // The name prefers the Uri and falls back to Host when the Uri is empty.
                        // Example: database "sales", no Uri, host "h1" gives "sales@h1".
                        var sourceName = source.Options.Uri.IsNullOrEmpty()
                            ? source.DatabaseName + "@" + source.Options.Host
                            : source.DatabaseName + "@" + source.Options.Uri;
                        linkedSources.Add(new LinkedSourceRow(sourceName, SynchronizeParameters.ImportDatabaseRow.IdValue, UserTypeEnum.UserType.Objectflow, options: GetPropertiesOfDataSource(source.Options), databaseId: matchedDataSource?.DatabaseId, schema: source.SchemaName));
                    }
                    continue;
                }

                // A Kinesis source is tied to the first materialized view whose definition
                // contains the schema name.
                var view = SynchronizeParameters.ImportDatabaseRow.TableRows
                    .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.View && x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.MaterializedView)
                    .Where(x => x.Definition?.Contains(source.SchemaName) ?? false)
                    .FirstOrDefault();

                // The variable named procedure holds the first external table in the same schema.
                // It is used only when no view supplies a name.
                var procedure = SynchronizeParameters.ImportDatabaseRow.TableRows
                    .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Table && x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.External)
                    .Where(x => x.Schema == source.SchemaName)
                    .FirstOrDefault();

                // && binds tighter than ||, so this reads (a view contains the schema name) or (an
                // external table exists in the schema).
                if (view?.Definition != null && view.Definition.LastIndexOf(source.SchemaName) >= 0 || procedure != null)
                {
                    // Takes the view text from the last occurrence of the schema name. Example:
                    // schema kds with text ending FROM kds."orders_stream"; gives
                    // kds."orders_stream"; and then the name orders_stream.
                    var kinesisSchemaPosition = view?.Definition.Substring(view.Definition.LastIndexOf(source.SchemaName));
                    // If a view was found but its text has no quoted name, kinesisName is null and
                    // no row is added, even when an external table exists.
                    var kinesisName = kinesisSchemaPosition is not null
                    ? GetNameOfKinesis(kinesisSchemaPosition) : procedure.Name;

                    if(kinesisName != null)
                        linkedSources.Add(new LinkedSourceRow($"Kinesis Ingestion {kinesisName}", SynchronizeParameters.ImportDatabaseRow.IdValue, UserTypeEnum.UserType.Objectflow, schema: source.SchemaName));
                }
            }
        }

        /// <summary>
        /// Builds the connection detail rows shown for an external schema source. Null values are
        /// left out, except Port, which falls back to the text "default" and so always appears.
        /// </summary>
        public static IList<IConnectionDetailRow> GetPropertiesOfDataSource(RedshiftConnectionOptions options)
        {
            var details = new List<IConnectionDetailRow>();
            
            AddNonNullProperty(details, "Host", options.Host);
            AddNonNullProperty(details, "Port", options.Port ?? "default");
            AddNonNullProperty(details, "Uri", options.Uri);
            AddNonNullProperty(details, "Schema", options.Schema);
            return details;
        }

        /// <summary>
        /// Adds the row only when both the list and the value are non-null.
        /// </summary>
        private static void AddNonNullProperty(List<IConnectionDetailRow> details, string propertyName, string propertyValue)
        {
            if (details != null && propertyValue != null)
                details.Add(new ConnectionDetailRowBase { Property = propertyName, Value = propertyValue});
        }

        /// <summary>
        /// Builds lineage from each object's linked source, in parallel unless the configuration
        /// blocks it. The ConcurrentBag accepts adds from the workers, so the order of the returned
        /// rows is not fixed.
        /// </summary>
        public List<DataProcessRow> GetDataLineageFromLinkedSources(System.Collections.ObjectModel.ObservableCollection<ObjectRow> objectList)
        {
            var dataFlowRows = new ConcurrentBag<DataProcessRow>();
            
            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
                Parallel.ForEach(objectList, parallelOptions, obj => GetLinkedSourceProcess(obj, dataFlowRows));
            }
            else
            {
                foreach (var obj in objectList)
                {
                    GetLinkedSourceProcess(obj, dataFlowRows);
                }
            }
            
            return dataFlowRows.ToList();
        }

        /// <summary>
        /// Builds one "External Connection" process for a non-COPY object, linking the matching
        /// table of its linked source (inflow) to the object itself (outflow).
        /// </summary>
        private void GetLinkedSourceProcess(ObjectRow targetObject, ConcurrentBag<DataProcessRow> dataFlowRows)
        {
            // COPY objects are handled by GetDataLineageFromCopyCommand instead.
            if (targetObject.Type == SharedObjectTypeEnum.ObjectType.Copy)
                return;

            try
            {
                // The first table of the linked source that matches by location, or by schema and
                // name, becomes the source. If there is none, no process is produced.
                var tables = LinkedSourcesHelper.GetTablesForLinkedSourceId(targetObject.LinkedSourceId, UnitOfWork.Value);
                var sourceTable = tables?.FirstOrDefault(table => AreObjectsMatching(table, targetObject));

                if (sourceTable is null)
                    return;

                var process = new DataProcessRow
                {
                    Name = GetProcessName(targetObject.Type),
                    ParentName = targetObject.Name,
                    ParentSchema = targetObject.Schema,
                    ParentObjectType = GetProcessParentType(targetObject.Type),
                    ParentId = targetObject.ObjectId,
                    Source = UserTypeEnum.UserType.Objectflow,
                    LineageSource = LineageSourceEnum.LineageSource.Import
                };

                // An object type string that cannot be converted falls back to Structure.
                var flowFromSource = new DataFlowRow
                {
                    RowState = Model.Enums.ManagingRowsEnum.ManagingRows.ExcludedOldObjectFlow_It_Was_Imported_Again_,
                    Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow),
                    ObjectType = SharedObjectTypeEnum.StringToType(sourceTable.ObjectType) ?? SharedObjectTypeEnum.ObjectType.Structure,
                    Name = sourceTable.Name,
                    Schema = sourceTable.Schema,
                    Source = UserTypeEnum.UserType.Objectflow,
                    LineageSource = process.LineageSource,
                    Process = process,
                    ObjectId = sourceTable.Id,
                    DatabaseId = sourceTable.DatabaseId
                };
                process.InflowRows.Add(flowFromSource);

                var flowToTable = new DataFlowRow
                {
                    RowState = Model.Enums.ManagingRowsEnum.ManagingRows.ExcludedOldObjectFlow_It_Was_Imported_Again_,
                    Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow),
                    ObjectType = GetProcessParentType(targetObject.Type),
                    Name = targetObject.Name,
                    Schema = targetObject.Schema,
                    Source = UserTypeEnum.UserType.Objectflow,
                    LineageSource = process.LineageSource,
                    Process = process,
                    ObjectId = targetObject.ObjectId,
                    DatabaseId = targetObject.DatabaseId
                };
                process.OutflowRows.Add(flowToTable);

                dataFlowRows.Add(process);

                // Each process produced advances the TableCreation progress counter.
                ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.TableCreation);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds lineage for every imported COPY object, with the same parallel-or-sequential
        /// choice and unordered result as GetDataLineageFromLinkedSources.
        /// </summary>
        public List<DataProcessRow> GetDataLineageFromCopyCommand()
        {
            var dataFlowRows = new ConcurrentBag<DataProcessRow>();
            
            var copyCommandObjects = SynchronizeParameters.ImportDatabaseRow.TableRows
                .Where(obj => obj.Type == SharedObjectTypeEnum.ObjectType.Copy);
            
            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
                Parallel.ForEach(copyCommandObjects, parallelOptions, obj => GetProcessForCopyCommands(obj, dataFlowRows));
            }
            else
            {
                foreach (var obj in copyCommandObjects)
                {
                    GetProcessForCopyCommands(obj, dataFlowRows);
                }
            }
            
            return dataFlowRows.ToList();
        }

        /// <summary>
        /// Builds one "Copy" process with the Procedure_DB lineage source. It runs from the linked
        /// source table that the COPY object matches to the imported table it loads.
        /// </summary>
        private void GetProcessForCopyCommands(ObjectRow copyCommandObj, ConcurrentBag<DataProcessRow> dataFlowRows)
        {
            try
            {
                var sourceCurrentTable = LinkedSourcesHelper.GetTablesForLinkedSourceId(copyCommandObj.LinkedSourceId, UnitOfWork.Value);

                if (sourceCurrentTable.IsNullOrEmpty())
                    return;

                var currentTable = sourceCurrentTable
                    .FirstOrDefault(table => AreObjectsMatching(table, copyCommandObj));

                // The destination must be an imported object other than this COPY object and not a
                // COPY object itself, so a COPY is never its own target.
                var destinationTable = SynchronizeParameters.ImportDatabaseRow.TableRows
                    .FirstOrDefault(obj => AreObjectsMatching(obj, copyCommandObj) && obj.ObjectId != copyCommandObj.ObjectId && obj.Type != SharedObjectTypeEnum.ObjectType.Copy);

                // Both ends are required; a COPY without a matched source or destination produces
                // no process.
                if (currentTable is null || destinationTable is null)
                    return;

                var process = new DataProcessRow
                {
                    Name = GetProcessName(copyCommandObj.Type),
                    ParentName = copyCommandObj.Name,
                    ParentSchema = copyCommandObj.Schema,
                    ParentObjectType = GetProcessParentType(copyCommandObj.Type),
                    ParentId = copyCommandObj.ObjectId,
                    Source = UserTypeEnum.UserType.Objectflow,
                    LineageSource = LineageSourceEnum.LineageSource.Procedure_DB
                };

                var flowFromObj = new DataFlowRow
                {
                    RowState = Model.Enums.ManagingRowsEnum.ManagingRows.ExcludedOldObjectFlow_It_Was_Imported_Again_,
                    Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow),
                    ObjectType = SharedObjectTypeEnum.StringToType(currentTable.ObjectType) ?? SharedObjectTypeEnum.ObjectType.Structure,
                    Name = currentTable.Name,
                    Schema = currentTable.Schema,
                    Source = UserTypeEnum.UserType.Objectflow,
                    LineageSource = process.LineageSource,
                    Process = process,
                    ObjectId = currentTable.Id,
                    DatabaseId = currentTable.DatabaseId
                };
                process.InflowRows.Add(flowFromObj);

                var flowToObj = new DataFlowRow
                {
                    RowState = Model.Enums.ManagingRowsEnum.ManagingRows.ExcludedOldObjectFlow_It_Was_Imported_Again_,
                    Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow),
                    ObjectType = GetProcessParentType(destinationTable.Type),
                    Name = destinationTable.Name,
                    Schema = destinationTable.Schema,
                    Source = UserTypeEnum.UserType.Objectflow,
                    LineageSource = process.LineageSource,
                    Process = process,
                    ObjectId = destinationTable.ObjectId,
                    DatabaseId = destinationTable.DatabaseId
                };
                process.OutflowRows.Add(flowToObj);

                dataFlowRows.Add(process);

                ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.TableCreation);
            }
            catch
            {
            }
        }

        private List<TableObject> GetMatchingExternalSources(IEnumerable<DocumentationObject> databasesList, string matchingLocation)
        {
            var externalTables = new List<TableObject>();
            foreach (var databaseId in databasesList
                .Where(x => x.Host != FORBIDDEN_HOST_NAME)
                .Select(doc => doc.DatabaseId))
            {
                // Objects come from the static cache, so each database is loaded at most once per
                // process.
                var databaseTables = GetDatabaseObjectsById(databaseId)
                    .Where(o =>
                        !string.IsNullOrEmpty(o.Location) &&
                        o.Location.StartsWith(matchingLocation, StringComparison.OrdinalIgnoreCase));

                externalTables.AddRange(databaseTables);
            }
            return externalTables;
        }

        /// <summary>
        /// Matches on equal location, or on equal name plus the effective schema. The effective
        /// schema is the object's own schema, or the import's default schema when that is empty.
        /// Example: no schema, default schema "public", name "orders" matches public.orders.
        /// </summary>
        private bool AreObjectsMatching(TableObject table, ObjectRow sourceObj)
        {
            string defaultSchema = sourceObj.Schema.IsNullOrEmpty() ? SynchronizeParameters.ImportDatabaseRow.DefaultSchema : sourceObj.Schema ;

            // string.Equals treats two null locations as equal, so two objects without a location
            // match on that test alone.
            if (!defaultSchema.IsNullOrEmpty())
                return string.Equals(table.Location, sourceObj.Location, StringComparison.InvariantCultureIgnoreCase)
                || (string.Equals(table.Schema, defaultSchema, StringComparison.InvariantCultureIgnoreCase)
                    && string.Equals(table.Name, sourceObj.Name, StringComparison.InvariantCultureIgnoreCase));
            else
                return string.Equals(table.Location, sourceObj.Location, StringComparison.InvariantCultureIgnoreCase)
                || (string.Equals(table.Name, sourceObj.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Same rules as the TableObject overload, applied to two imported rows.
        /// </summary>
        private bool AreObjectsMatching(ObjectRow obj, ObjectRow sourceObj)
        {
            string defaultSchema = sourceObj.Schema.IsNullOrEmpty() ? SynchronizeParameters.ImportDatabaseRow.DefaultSchema : sourceObj.Schema;

            if (!defaultSchema.IsNullOrEmpty())
                return string.Equals(obj.Location, sourceObj.Location, StringComparison.InvariantCultureIgnoreCase)
                || (string.Equals(obj.Schema, defaultSchema, StringComparison.InvariantCultureIgnoreCase)
                    && string.Equals(obj.Name, sourceObj.Name, StringComparison.InvariantCultureIgnoreCase));
            else
                return string.Equals(obj.Location, sourceObj.Location, StringComparison.InvariantCultureIgnoreCase)
                || (string.Equals(obj.Name, sourceObj.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Only Kinesis is compared in the shown code, through its ToString name against the
        /// source's ConnectionType.
        /// </summary>
        private enum DataSourceConnectionTypes
        {
            DataCatalog,
            Hive,
            Postgres,
            Kinesis,
            UnknowConnection
        }

        /// <summary>
        /// Returns the text between the first and last double quote, or null when fewer than two
        /// quotes are present. Example: kds."s1"; gives s1, and "" gives an empty string.
        /// </summary>
        public static string GetNameOfKinesis(string kinesisName)
        {
            string kinesisNameValue = null;
            int firstCharPosition = kinesisName.IndexOf('"');
            int lastCharPosition = kinesisName.LastIndexOf('"');
            if (firstCharPosition >= 0 && lastCharPosition > firstCharPosition)
            {
                int length = lastCharPosition - firstCharPosition - 1;
                if (length >= 0)
                {
                    kinesisNameValue = kinesisName.Substring(firstCharPosition + 1, length);
                }
            }

            return kinesisNameValue;
        }

        /// <summary>
        /// Produces the linked source name used both when COPY sources are created and when COPY
        /// objects are later resolved by name.
        /// </summary>
        private static string GetCopyName(string location)
        {
            return "COPY " + location;
        }

        /// <summary>
        /// Any type other than Copy, including null, is named "External Connection".
        /// </summary>
        private static string GetProcessName(SharedObjectTypeEnum.ObjectType? type)
        {
            return type == SharedObjectTypeEnum.ObjectType.Copy ? "Copy" : "External Connection";
        }

        /// <summary>
        /// A missing type is treated as Table.
        /// </summary>
        private static SharedObjectTypeEnum.ObjectType GetProcessParentType(SharedObjectTypeEnum.ObjectType? type)
        {
            return type ?? SharedObjectTypeEnum.ObjectType.Table;
        }
    }
}
