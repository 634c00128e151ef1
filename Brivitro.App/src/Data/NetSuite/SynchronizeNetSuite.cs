/*
 * Reads schema metadata from a NetSuite SuiteAnalytics Connect source so it can be synchronized.
 * It covers server time, object counts, objects, columns, relations and unique constraints. Each
 * reader runs its query through an OpenAccess command from CommandsWithTimeout and wraps each
 * returned row in a synchronization object. Any exception goes to ExceptionHandler, and the method
 * returns a result flagged as failed. Parameters, triggers and dependencies are not read from this
 * source; they are reported as empty successes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Model.Data.Tables.Relations;
using NetSuite.SuiteAnalyticsConnect;

namespace Brivitro.App.Data.NetSuite
{
    internal class SynchronizeNetSuite : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Built once in the constructor from the same parameters as the base class, and exposed
        /// unchanged through Commands.
        /// </summary>
        private readonly SynchronizeNetSuiteQueryCommands commands;

        /// <summary>
        /// Overrides Commands with the concrete NetSuite command type, so callers get the
        /// NetSuite-specific members without a cast.
        /// </summary>
        public override SynchronizeNetSuiteQueryCommands Commands => commands;

        public SynchronizeNetSuite(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            this.commands = new SynchronizeNetSuiteQueryCommands(synchronizeParameters);
        }

        public override DateTime? GetServerTime()
        {
            // SYSDATE is formatted as text with a fixed pattern. The parse below must use the
            // matching .NET pattern, with HH24 mapping to HH for 24-hour time.
            using var command = CommandsWithTimeout.NetSuiteCommand("SELECT TO_CHAR (SYSDATE, 'MM-DD-YYYY HH24:MI:SS') value FROM DUAL", SynchronizeParameters.ImportDatabaseRow.Connection);
            using var reader = command.ExecuteReader();
            if (reader.Read())
            {
                // ParseExact throws if the text does not match the pattern exactly, or if the
                // column is not a string and 'as' yields null. This method does not catch that
                // exception, so it reaches the caller.
                return DateTime.ParseExact(reader["value"] as string, "MM-dd-yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            }
            // Null means the query returned no row.
            return null;
        }

        public override bool CountObjects(ImportQuery query)
        {
            // A blank query counts nothing and still reports success.
            if (!String.IsNullOrWhiteSpace(query.Query))
            {
                try
                {
                    using OpenAccessCommand command = CommandsWithTimeout.NetSuiteCommand(query.Query, SynchronizeParameters.ImportDatabaseRow.Connection);
                    using OpenAccessDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // Cancellation is checked before each row and reported as false, the same
                        // value a failure returns.
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                            return false;

                        ReadCount(reader);
                    }
                }
                catch (Exception ex)
                {
                    // ExceptionHandler may be null. In that case the exception is dropped, but
                    // false is still returned.
                    ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
                    return false;
                }
            }
            return true;
        }

        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            // Rows are gathered here and handed back only if every row is read. After a cancel or
            // an exception this partial list is discarded.
            List<ObjectSynchronizationObject> objectsForSynchronizing = new();

            if (!String.IsNullOrWhiteSpace(query.Query))
            {

                try
                {
                    using OpenAccessCommand command = CommandsWithTimeout.NetSuiteCommand(query.Query, SynchronizeParameters.Connection);
                    using OpenAccessDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                            return new ObjectsSynchronizationResult(false);
                        // GetCustomFieldsData is called again for each row. The object builds
                        // itself from the reader's current row, tagged with the database name.
                        var synchronizationObject = new ObjectSynchronizationForNetSuiteObject(reader, GetCustomFieldsData(), SynchronizeParameters.DatabaseName);
                        objectsForSynchronizing.Add(synchronizationObject);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
                    return new ObjectsSynchronizationResult(false);
                }
            }

            // A blank query gives a success with an empty list.
            return new ObjectsSynchronizationResult(true, objectsForSynchronizing);
        }

        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<ColumnSynchronizationObject> columns = new();

            try
            {
                using OpenAccessCommand command = CommandsWithTimeout.NetSuiteCommand(query, SynchronizeParameters.ImportDatabaseRow.Connection);
                using OpenAccessDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    ColumnSynchronizationObject synchronizationColumn = new ColumnSynchronizationForNetSuiteObject(reader, GetCustomFieldsData(), SynchronizeParameters.DatabaseName);
                    // Position is a 1-based ordinal within the column's table, in the order the
                    // reader returns rows. For example, if two columns of a table are already in
                    // the list, the next one gets 3. Columns of different tables may be
                    // interleaved without affecting each other's numbering.
                    synchronizationColumn.Position = columns.Where(c => c.TableName == synchronizationColumn.TableName).Count() + 1;

                    columns.Add(synchronizationColumn);
                }
            }
            catch (Exception ex)
            {
                // Unlike CountObjects and GetObjects, the exception message is passed to the
                // handler here as text.
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new ColumnsSynchronizationResult(false);
            }

            return new ColumnsSynchronizationResult(true, columns);
        }

        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<RelationSynchronizationObject> relations = new();

            try
            {
                using OpenAccessCommand command = CommandsWithTimeout.NetSuiteCommand(query, SynchronizeParameters.ImportDatabaseRow.Connection);
                using OpenAccessDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Relation rows are built without the database name, unlike objects, columns
                    // and constraints.
                    var synchronizationRelation = new RelationSynchronizationObject(reader, GetCustomFieldsData());

                    relations.Add(synchronizationRelation);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new RelationsSynchronizationResult(false);
            }

            return new RelationsSynchronizationResult(true, relations);
        }

        /// <summary>
        /// No parameter query is run; every argument is ignored and an empty success is returned.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }
        /// <summary>
        /// No trigger query is run either; the result is an empty success.
        /// </summary>
        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        /// <summary>
        /// The data source keeps no dependencies; like parameters and triggers they are reported as
        /// an empty success.
        /// </summary>
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<UniqueConstraintSynchronizationObject> constraints = new();

            try
            {
                // The blank-query check sits inside the try. A blank query skips the reader and
                // falls through to a success with an empty list.
                if (!String.IsNullOrWhiteSpace(query))
                {
                    using OpenAccessCommand command = CommandsWithTimeout.NetSuiteCommand(query, SynchronizeParameters.Connection);
                    using OpenAccessDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // Each constraint row is wrapped in the NetSuite-specific constraint type,
                        // which reads the current row along with the custom-field data and the
                        // database name.
                        var synchronizationConstraint = new UniqueConstraintSynchronizationObjectForNetSuite(reader, GetCustomFieldsData(), SynchronizeParameters.DatabaseName);

                        constraints.Add(synchronizationConstraint);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new UniqueConstraintsSynchronizationResult(false);
            }

            return new UniqueConstraintsSynchronizationResult(true, constraints);
        }
    }
}
