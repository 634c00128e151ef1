/*
 * Reads Oracle catalog metadata, sending every object kind through the generic Read helper, which
 * runs a query, maps each row with a given factory and stops on a cancel or an error. The query
 * commands and PrivilegesHelper are created lazily on first use, and the commands take the helper
 * to choose which catalog views to query. Routine source is loaded in a single pass:
 * PrepareQueriesForGettingProcedureDefinitions builds the per-type source-line queries and drops
 * definitionsCache, then the first GetDefinitionForProcedureObject fills the cache under a lock
 * and later calls read from memory. Trigger source is read after the triggers themselves, with one
 * query for all triggers whose lines are joined back by trigger, table and schema. Subclasses can
 * replace the trigger source query, the single-object source query and the trigger definition
 * step.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Helpers.Oracle;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Dependencies;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Model.Data.Tables.Triggers;
using Brivitro.Shared.Enums;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.Oracle
{
    /// <summary>
    /// Reads an Oracle database through the catalog views its login may read (PrivilegesHelper
    /// picks DBA_, ALL_ or USER_ views). The source of procedures, functions, packages and
    /// triggers is stored line by line (ALL_SOURCE), so it is read once for all objects and joined
    /// per object; readers of Oracle-hosted applications (EBS, PeopleSoft) replace those queries.
    /// </summary>
    public class SynchronizeOracle : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Column names read from the source-line queries; they must match the names and aliases in
        /// the SQL below, where TABLE_SCHEMA is an alias of TR.TABLE_OWNER.
        /// </summary>
        private const string TYPE = "TYPE";
        private const string NAME = "NAME";
        private const string OWNER = "OWNER";
        private const string TEXT = "TEXT";
        private const string TABLENAME = "TABLE_NAME";
        private const string TABLESCHEMA = "TABLE_SCHEMA";

        /// <summary>
        /// Null until Commands is first read.
        /// </summary>
        private SynchronizeOracleQueryCommands commands;
        private PrivilegesHelper privilegesHelper;
        /// <summary>
        /// Joined routine source keyed by (TYPE, OWNER, NAME) as ALL_SOURCE reports them; null
        /// means not loaded yet, and PrepareQueriesForGettingProcedureDefinitions resets it to
        /// null.
        /// </summary>
        private Dictionary<(string Type, string Owner, string Name), string> definitionsCache;
        /// <summary>
        /// Guards loading of definitionsCache so concurrent callers run the source queries only
        /// once.
        /// </summary>
        private readonly object definitionsCacheLock = new object();

        /// <summary>
        /// Queries of the source lines of procedures, packages and functions (columns TEXT, NAME,
        /// TYPE, OWNER, LINE, ordered so each object's lines come together and in order), set by
        /// PrepareQueriesForGettingProcedureDefinitions.
        /// </summary>
        protected string procedureTypeDefinitionQuery;
        protected string packageTypeDefinitionQuery;
        protected string functionTypeDefinitionQuery;

        public SynchronizeOracle(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// The catalog view names the login may read, looked up once on first use.
        /// </summary>
        protected PrivilegesHelper PrivilegesHelper => privilegesHelper ??= new PrivilegesHelper(SynchronizeParameters.Connection as OracleConnection);

        /// <summary>
        /// Creating the commands also reads PrivilegesHelper, so the first use of Commands triggers
        /// the privilege lookup.
        /// </summary>
        public override SynchronizeOracleQueryCommands Commands => commands ??= new SynchronizeOracleQueryCommands(SynchronizeParameters, PrivilegesHelper);

        /// <summary>
        /// Created once per instance, with the maximum degree of parallelism taken from
        /// ThreadingHelper.
        /// </summary>
        protected ParallelOptions Options { get; } = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };

        public override DateTime? GetServerTime()
        {
            // SYSDATE is the database server's clock; the TO_CHAR format and the .NET pattern
            // below must describe the same layout or ParseExact throws.
            using (var command = CommandsWithTimeout.Oracle("SELECT TO_CHAR(SYSDATE, 'YYYY-MM-DD HH24:MI:SS') AS SERVER_DATE FROM DUAL", SynchronizeParameters.ImportDatabaseRow.Connection))
            using (var reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    // The invariant culture keeps parsing independent of the user's locale.
                    return DateTime.ParseExact(reader["SERVER_DATE"] as string, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
            }

            return null;
        }

        /// <summary>
        /// Runs a query and turns every row into a synchronization object; false (after the
        /// handler is told) when the query fails or the import is cancelled. A blank query reads
        /// nothing and succeeds.
        /// </summary>
        private bool Read<T>(string query, Func<DbDataReader, T> create, ICollection<T> results)
        {
            // Lets callers pass an absent query for a kind that has nothing to read.
            if (string.IsNullOrWhiteSpace(query))
            {
                return true;
            }

            try
            {
                // Read uses SynchronizeParameters.Connection, while the source-line readers use
                // the import database row's connection.
                using (var command = CommandsWithTimeout.Oracle(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A cancel returns false without calling the handler; rows already added
                        // stay in results, but every caller then returns a failed result without
                        // them.
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return false;
                        }

                        // The factory runs once per row, so factories that call
                        // GetCustomFieldsData fetch it for every row.
                        results.Add(create(reader));
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception fails the read; unlike the MySQL reader, rejected queries are
                // not collected for a summary at the end.
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return false;
            }

            return true;
        }

        public override bool CountObjects(ImportQuery query)
        {
            // The list only serves as the sink Read requires; the counting is done by ReadCount on
            // each row.
            var counted = new List<bool>();
            return Read(query.Query, reader =>
            {
                ReadCount(reader);
                return true;
            }, counted);
        }

        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            var results = new List<ObjectSynchronizationObject>();
            return Read(query.Query, reader => new ObjectSynchronizationObject(reader, GetCustomFieldsData()), results)
                ? new ObjectsSynchronizationResult(true, results)
                : new ObjectsSynchronizationResult(false);
        }

        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var results = new List<ColumnSynchronizationObject>();
            // Columns are built as the base ColumnSynchronizationObject.
            return Read(query, reader => new ColumnSynchronizationObject(reader, GetCustomFieldsData()), results)
                ? new ColumnsSynchronizationResult(true, results)
                : new ColumnsSynchronizationResult(false);
        }

        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var results = new List<RelationSynchronizationObject>();
            return Read(query, reader => new RelationSynchronizationObject(reader, GetCustomFieldsData()), results)
                ? new RelationsSynchronizationResult(true, results)
                : new RelationsSynchronizationResult(false);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var results = new List<UniqueConstraintSynchronizationObject>();
            return Read(query, reader => new UniqueConstraintSynchronizationObject(reader, GetCustomFieldsData()), results)
                ? new UniqueConstraintsSynchronizationResult(true, results)
                : new UniqueConstraintsSynchronizationResult(false);
        }

        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            if (!canReadParameters)
            {
                // When parameters may not be read, no query runs and the step succeeds with an
                // empty result.
                return new ParametersSynchronizationResult(true);
            }

            var results = new List<ParameterSynchronizationObject>();
            // A failed parameter query fails the step here, whereas the MySQL reader succeeds with
            // no rows.
            return Read(query, reader => new ParameterSynchronizationObject(reader, GetCustomFieldsData()), results)
                ? new ParametersSynchronizationResult(true, results)
                : new ParametersSynchronizationResult(false);
        }

        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            var results = new List<DependencySynchronizationObject>();
            return Read(query, reader => new DependencySynchronizationObject(reader), results)
                ? new DependenciesSynchronizationResult(true, results)
                : new DependenciesSynchronizationResult(false);
        }

        /// <summary>
        /// Reads the triggers, then their source, which the catalog keeps apart from them.
        /// </summary>
        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var read = new List<TriggerSynchronizationObject>();
            // If the triggers themselves cannot be read, the source lookup is not attempted.
            if (!Read(query, reader => new TriggerSynchronizationObject(reader, GetCustomFieldsData()), read))
            {
                return new TriggersSynchronizationResult(false);
            }

            // The source step takes a ConcurrentBag, so the triggers are copied into one; the bag
            // does not keep the read order.
            var results = new ConcurrentBag<TriggerSynchronizationObject>(read);

            // With no triggers the source query is skipped entirely.
            if (!results.IsEmpty && !GetDefinitionWithFormattingForAllTriggerObjects(results))
            {
                return new TriggersSynchronizationResult(false);
            }

            return new TriggersSynchronizationResult(true, results);
        }

        /// <summary>
        /// The query of the source lines of one object of the given owner.
        /// </summary>
        public virtual string GetDefinitionWithFormattingQuery(string schema, string name)
        {
            // Single quotes are doubled so the values sit safely inside SQL string literals; for
            // example, a name A'B becomes 'A''B'.
            return $@"SELECT TEXT, NAME, TYPE, OWNER, LINE
FROM ALL_SOURCE
WHERE NAME = '{name?.Replace("'", "''")}'
    AND OWNER = '{schema?.Replace("'", "''")}'
    AND TYPE IN ('PROCEDURE', 'FUNCTION', 'PACKAGE', 'PACKAGE BODY')
ORDER BY TYPE, NAME, OWNER, LINE";
        }

        /// <summary>
        /// Builds the source-line queries of the included routine types in the imported schemas.
        /// </summary>
        public override void PrepareQueriesForGettingProcedureDefinitions()
        {
            // Only object types the filter includes for this synchronization type get a source
            // query.
            var includedTypes = SynchronizeParameters.Filter.GetIncludedTypes(SynchronizeParameters.Type).ToList();
            // An excluded type leaves its query null, which ReadSourceLines skips; the package
            // query covers both the specification and the body.
            procedureTypeDefinitionQuery = includedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.StoredProcedure)
                ? SourceLinesQuery("'PROCEDURE'", FilterObjectTypeEnum.FilterObjectType.StoredProcedure)
                : null;
            packageTypeDefinitionQuery = includedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Package)
                ? SourceLinesQuery("'PACKAGE', 'PACKAGE BODY'", FilterObjectTypeEnum.FilterObjectType.Package)
                : null;
            functionTypeDefinitionQuery = includedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Function)
                ? SourceLinesQuery("'FUNCTION'", FilterObjectTypeEnum.FilterObjectType.Function)
                : null;
            // Dropping the cache makes the next definition request reload it with the new queries.
            definitionsCache = null;
        }

        private string SourceLinesQuery(string types, FilterObjectTypeEnum.FilterObjectType filterType)
        {
            // Adds the user's filter for this object type, applied to the OWNER and NAME columns.
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", null, filterType, "OWNER", "NAME");
            // The ORDER BY keeps each object's lines together and in LINE order, and
            // ReadSourceLines relies on that order because it appends lines as they arrive.
            return $@"SELECT TEXT, NAME, TYPE, OWNER, LINE
FROM ALL_SOURCE
WHERE TYPE IN ({types})
    AND OWNER IN ({SynchronizeParameters.SchemasListForCondition})
    {filter}
ORDER BY TYPE, NAME, OWNER, LINE";
        }

        /// <summary>
        /// The source of a procedure, function or package (specification followed by body), read
        /// for all routines at the first call and then served from memory; null when it is not
        /// found.
        /// </summary>
        public override string GetDefinitionForProcedureObject(ObjectRow row, List<ParameterSynchronizationObject> parameters = null)
        {
            if (row == null)
            {
                return null;
            }

            // The first call loads the source of every included routine; later calls only look it
            // up.
            var cache = GetDefinitionsCache();
            // A package needs both its specification and its body; functions use FUNCTION, and
            // every other type is looked up as PROCEDURE.
            var keys = row.Type == SharedObjectTypeEnum.ObjectType.Package
                ? new[] { "PACKAGE", "PACKAGE BODY" }
                : row.Type == SharedObjectTypeEnum.ObjectType.Function ? new[] { "FUNCTION" } : new[] { "PROCEDURE" };
            // The lookup key takes row.Schema as the owner; missing parts are dropped, so a
            // package with only a specification returns that alone, and one with both returns
            // specification, a newline, then body.
            var parts = keys
                .Select(type => cache.TryGetValue((type, row.Schema, row.Name), out var text) ? text : null)
                .Where(text => text != null)
                .ToList();
            return parts.Count == 0 ? null : string.Join(Environment.NewLine, parts);
        }

        private Dictionary<(string Type, string Owner, string Name), string> GetDefinitionsCache()
        {
            // Callers that arrive while the cache is loading wait here and then receive the same
            // dictionary.
            lock (definitionsCacheLock)
            {
                if (definitionsCache != null)
                {
                    return definitionsCache;
                }

                // When no query has been prepared yet, they are built now; if all three types are
                // excluded they stay null and the cache ends up empty.
                if (procedureTypeDefinitionQuery == null && packageTypeDefinitionQuery == null && functionTypeDefinitionQuery == null)
                {
                    PrepareQueriesForGettingProcedureDefinitions();
                }

                var cache = new Dictionary<(string Type, string Owner, string Name), string>();
                // Null queries are skipped by ReadSourceLines.
                foreach (var query in new[] { procedureTypeDefinitionQuery, packageTypeDefinitionQuery, functionTypeDefinitionQuery })
                {
                    ReadSourceLines(query, cache);
                }

                // The cache is stored even when a query failed, so the missing source stays
                // missing until PrepareQueriesForGettingProcedureDefinitions resets it.
                definitionsCache = cache;
                return definitionsCache;
            }
        }

        /// <summary>
        /// Joins the lines of each object in the order the query returns them.
        /// </summary>
        private void ReadSourceLines(string query, Dictionary<(string Type, string Owner, string Name), string> cache)
        {
            if (string.IsNullOrWhiteSpace(query))
            {
                return;
            }

            var texts = new Dictionary<(string Type, string Owner, string Name), StringBuilder>();
            try
            {
                using (var command = CommandsWithTimeout.Oracle(query, SynchronizeParameters.ImportDatabaseRow.Connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The key order (TYPE, OWNER, NAME) must match the lookup in
                        // GetDefinitionForProcedureObject, which uses type, schema, then name.
                        var key = (reader[TYPE] as string, reader[OWNER] as string, reader[NAME] as string);
                        if (!texts.TryGetValue(key, out var text))
                        {
                            text = new StringBuilder();
                            texts[key] = text;
                        }

                        // Lines are appended with no separator added between them.
                        text.Append(reader[TEXT] as string);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported but not rethrown, and any lines read before the failure
                // are still copied into the cache below.
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
            }

            foreach (var pair in texts)
            {
                // A key already in the cache is overwritten.
                cache[pair.Key] = pair.Value.ToString();
            }
        }

        /// <summary>
        /// The query of the source lines of the triggers (columns OWNER, NAME, TEXT, TABLE_NAME,
        /// TABLE_SCHEMA, each trigger's lines together and in order). Every trigger of the
        /// imported schemas is read, whether one or all are asked for.
        /// </summary>
        protected virtual string PrepareQueriesForGettingTriggerDefinitions(bool isForSingleTrigger)
        {
            // Triggers follow the table filter and restrictions, matched on the owner and name of
            // the table each trigger belongs to.
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", Commands.RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "TR.TABLE_OWNER", "TR.TABLE_NAME");
            // ALL_TRIGGERS supplies the table of each trigger, because ALL_SOURCE knows only the
            // trigger's own owner and name.
            return $@"SELECT S.OWNER, S.NAME, S.TEXT, TR.TABLE_NAME, TR.TABLE_OWNER AS TABLE_SCHEMA
FROM ALL_SOURCE S
INNER JOIN ALL_TRIGGERS TR
    ON S.OWNER = TR.OWNER
    AND S.NAME = TR.TRIGGER_NAME
WHERE S.TYPE = 'TRIGGER'
    AND S.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
    {filter}
ORDER BY S.OWNER, S.NAME, S.LINE";
        }

        /// <summary>
        /// Sets each trigger's definition to its joined source lines; false (after the handler is
        /// told) when the source cannot be read.
        /// </summary>
        protected virtual bool GetDefinitionWithFormattingForAllTriggerObjects(ConcurrentBag<TriggerSynchronizationObject> synchronizationTriggers)
        {
            // Triggers are keyed by name, table and schema, so each one is matched back by all
            // three values.
            var texts = new Dictionary<(string Trigger, string Table, string Schema), StringBuilder>();
            try
            {
                using (var command = CommandsWithTimeout.Oracle(PrepareQueriesForGettingTriggerDefinitions(false), SynchronizeParameters.ImportDatabaseRow.Connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The key order (NAME, TABLE_NAME, TABLE_SCHEMA) must match the lookup
                        // below, which uses TriggerName, TableName and TableSchema.
                        var key = (reader[NAME] as string, reader[TABLENAME] as string, reader[TABLESCHEMA] as string);
                        if (!texts.TryGetValue(key, out var text))
                        {
                            text = new StringBuilder();
                            texts[key] = text;
                        }

                        text.Append(reader[TEXT] as string);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                // On failure no trigger gets a definition, and GetTriggers fails the step.
                return false;
            }

            foreach (var trigger in synchronizationTriggers)
            {
                // A trigger with no matching source lines keeps the definition it already had.
                if (texts.TryGetValue((trigger.TriggerName, trigger.TableName, trigger.TableSchema), out var text))
                {
                    trigger.Definition = text.ToString();
                }
            }

            return true;
        }

        /// <summary>
        /// Lineage comes from parsing the definitions of views and routines; null when parsing
        /// fails.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            // Without a known SQL dialect the parser cannot run, so an empty list is returned, the
            // same as on a cancel.
            if (cancellationToken.IsCancellationRequested || !SqlDialect.HasValue)
            {
                return new List<DataProcessRow>();
            }

            try
            {
                return DataFlowHelper.DefaultDataLineageFromParser(SynchronizeParameters.ImportDatabaseRow, string.Empty,
                    SqlDialect.Value, dataLineageCache, cancellationToken, SynchronizeParameters, ProgressManager);
            }
            catch
            {
                // Every parser exception is swallowed, and the caller sees only the null result.
                return null;
            }
        }
    }
}
