/*
 * Reads MySQL catalog metadata with one query per object kind and turns each row into a
 * synchronization object, returned in a result whose flag tells the caller whether the step
 * succeeded. Every reader follows the same path: it opens a command with a timeout, reads rows
 * until the end or a cancel, and reports failures through ExceptionHandler. GetObjects alone
 * tolerates server-side errors. It records the rejected query in queryErrors, the only state kept
 * between calls, so rejections pile up over the life of the instance until
 * ShowMessageOnFinalizingImport lists them. Server time and counts use the import database row's
 * connection, while the object readers use SynchronizeParameters.Connection.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.UserControls.DataLineage;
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
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Threading;

namespace Brivitro.App.Data.MySQL
{
    /// <summary>
    /// Reads a MySQL database through its information_schema (SynchronizeMySqlQueryCommands), in
    /// the shape of the PostgreSQL reader. Queries that the server rejects (a MySqlException) are
    /// collected and listed at the end of the import instead of stopping it; any other error fails
    /// the step.
    /// </summary>
    internal class SynchronizeMySQL : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Built once in the constructor from the same parameters as the base class and exposed
        /// through Commands.
        /// </summary>
        private readonly SynchronizeMySqlQueryCommands commands;

        /// <summary>
        /// Queries that failed with a server-side MySqlException; ShowMessageOnFinalizingImport
        /// lists them.
        /// </summary>
        private readonly List<ImportQuery> queryErrors = new();

        /// <summary>
        /// The override narrows the return type, so callers holding this reader get the MySQL query
        /// commands without a cast.
        /// </summary>
        public override SynchronizeMySqlQueryCommands Commands => commands;

        /// <summary>
        /// The source type this reader reports; readers of MySQL-hosted sources override it.
        /// </summary>
        protected virtual SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.MySql;

        public SynchronizeMySQL(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            commands = new SynchronizeMySqlQueryCommands(synchronizeParameters);
        }

        /// <summary>
        /// The server formats its clock as text, so parsing does not depend on the driver's date
        /// mapping; the two formats must stay in step.
        /// </summary>
        public override DateTime? GetServerTime()
        {
            // The MySQL format gives a zero-padded date and a 24-hour clock, with minutes as %i;
            // the .NET pattern below must describe exactly the same layout or ParseExact throws.
            using (var command = CommandsWithTimeout.MySQL("select date_format(now(), '%Y-%m-%d %H:%i:%s') as date", SynchronizeParameters.ImportDatabaseRow.Connection))
            using (var reader = command.ExecuteReader(CommandBehavior.Default))
            {
                // When the query returns no row, the method falls through to null.
                if (reader.Read())
                {
                    // The invariant culture keeps parsing independent of the user's locale; the
                    // returned DateTime has an unspecified Kind and carries the server's local
                    // clock.
                    return DateTime.ParseExact(reader["date"] as string, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns false on cancel or error; a blank query counts nothing and succeeds.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            // Nothing to count is not a failure, so the caller moves on to the next query.
            if (string.IsNullOrWhiteSpace(query.Query))
            {
                return true;
            }

            try
            {
                using (var command = CommandsWithTimeout.MySQL(query.Query, SynchronizeParameters.ImportDatabaseRow.Connection))
                using (var reader = command.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        // Cancel is checked before each row, so a cancel mid-read returns false,
                        // but counts already added by ReadCount for earlier rows stay.
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return false;
                        }

                        // ReadCount is inherited and consumes the current row of the reader.
                        ReadCount(reader);
                    }
                }
            }
            catch (Exception e)
            {
                // Here every exception, a MySqlException included, is reported and fails the
                // count; only GetObjects collects rejected queries instead.
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return false;
            }

            return true;
        }

        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            var results = new List<ObjectSynchronizationObject>();
            // A blank query yields success with an empty list, so an object kind without a query
            // is simply skipped.
            if (string.IsNullOrWhiteSpace(query.Query))
            {
                return new ObjectsSynchronizationResult(true, results);
            }

            try
            {
                using (var command = CommandsWithTimeout.MySQL(query.Query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            // Cancelling discards the rows read so far; the result carries only
                            // the failure flag.
                            return new ObjectsSynchronizationResult(false);
                        }

                        // Custom field data is fetched again for every row and handed to the
                        // object built from it.
                        results.Add(new ObjectSynchronizationObject(reader, GetCustomFieldsData()));
                    }
                }
            }
            catch (MySqlException)
            {
                // The rows read before the failure are kept and the query is reported at the end.
                queryErrors.Add(query);
            }
            catch (Exception e)
            {
                // Non-server errors are reported with a null message, and the rows read so far are
                // lost.
                ExceptionHandler?.Handle(e, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }

            // Reached both after a full read and after a MySqlException, so a rejected query still
            // counts as success, with the rows read before the failure, possibly none.
            return new ObjectsSynchronizationResult(true, results);
        }

        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var results = new List<ColumnSynchronizationObject>();
            if (string.IsNullOrWhiteSpace(query))
            {
                // A blank query gives success with no columns.
                return new ColumnsSynchronizationResult(true, results);
            }

            try
            {
                using (var command = CommandsWithTimeout.MySQL(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        // Each row becomes the table-type column variant, stored in the list as
                        // its ColumnSynchronizationObject base type.
                        results.Add(new ColumnWithTableTypeSynchronizationObject(reader, GetCustomFieldsData()));
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike GetObjects, any failure here, server-side or not, fails the whole columns
                // step.
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new ColumnsSynchronizationResult(false);
            }

            return new ColumnsSynchronizationResult(true, results);
        }

        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var results = new List<RelationSynchronizationObject>();
            try
            {
                // Relations, unique constraints and dependencies pass the query to the command as
                // given, with no blank-query shortcut.
                using (var command = CommandsWithTimeout.MySQL(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        results.Add(new RelationSynchronizationObject(reader, GetCustomFieldsData()));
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
            var results = new List<UniqueConstraintSynchronizationObject>();
            try
            {
                using (var command = CommandsWithTimeout.MySQL(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        results.Add(new UniqueConstraintSynchronizationObject(reader, GetCustomFieldsData()));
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

        /// <summary>
        /// When parameters cannot be read, or reading them fails, the step succeeds with no rows so
        /// the import goes on.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            // When parameters may not be read, no query runs and the step succeeds with an empty
            // result.
            if (!canReadParameters)
            {
                return new ParametersSynchronizationResult(true);
            }

            var results = new List<ParameterSynchronizationObject>();
            try
            {
                using (var command = CommandsWithTimeout.MySQL(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        results.Add(new ParameterSynchronizationObject(reader, GetCustomFieldsData()));
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new ParametersSynchronizationResult(true);
            }

            return new ParametersSynchronizationResult(true, results);
        }

        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var results = new List<TriggerSynchronizationObject>();
            if (string.IsNullOrWhiteSpace(query))
            {
                // A blank trigger query gives success with no triggers.
                return new TriggersSynchronizationResult(true, results);
            }

            try
            {
                using (var command = CommandsWithTimeout.MySQL(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        results.Add(new TriggerSynchronizationObject(reader, GetCustomFieldsData()));
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new TriggersSynchronizationResult(false);
            }

            return new TriggersSynchronizationResult(true, results);
        }

        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            var results = new List<DependencySynchronizationObject>();
            try
            {
                using (var command = CommandsWithTimeout.MySQL(query, SynchronizeParameters.Connection))
                using (var reader = command.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        // Dependency objects are built from the row alone, without custom field
                        // data.
                        results.Add(new DependencySynchronizationObject(reader));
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
        /// Lineage comes from parsing the definitions of views and routines; null when parsing
        /// fails.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            // A cancel that comes before parsing starts yields an empty list rather than null, so
            // callers can tell it apart from a parse failure.
            if (cancellationToken.IsCancellationRequested)
            {
                return new List<DataProcessRow>();
            }

            try
            {
                // The parser works on the import database row with this reader's SQL dialect and
                // the shared lineage cache; the token is passed on so parsing can stop midway.
                return DataFlowHelper.DefaultDataLineageFromParser(SynchronizeParameters.ImportDatabaseRow, string.Empty,
                    SqlDialect.Value, dataLineageCache, cancellationToken, SynchronizeParameters, ProgressManager);
            }
            catch
            {
                // Every exception is swallowed here, and the caller sees only the null result.
                return null;
            }
        }

        /// <summary>
        /// Lists the queries the server rejected, numbered with their object type; nothing is shown
        /// when none failed.
        /// </summary>
        public override void ShowMessageOnFinalizingImport()
        {
            if (queryErrors.Count == 0)
            {
                return;
            }

            var errorMessage = new StringBuilder();
            // With two rejected queries the message reads: the header line, then "1. <plural type
            // name> query:", the first query text and a blank line, then "2. …" in the same shape.
            errorMessage.AppendLine("Some queries failed during import:");
            for (var i = 0; i < queryErrors.Count; i++)
            {
                // The plural display name comes from the object type stored on the failed query.
                var objectTypePlural = FilterObjectTypeEnum.GetDisplayNamePlural(queryErrors[i].ObjectType);
                errorMessage.AppendLine($"{i + 1}. {objectTypePlural} query:");
                errorMessage.AppendLine(queryErrors[i].Query);
                errorMessage.AppendLine();
            }

            // The caption is built from DatabaseType, so subclasses that override it show their
            // own source name; queryErrors is not cleared, so a second call shows the same list
            // again.
            ExceptionHandler?.ShowMessageBox(errorMessage.ToString(), $"{SharedDatabaseTypeEnum.TypeToStringForDisplay(DatabaseType)} import issue");
        }
    }
}
