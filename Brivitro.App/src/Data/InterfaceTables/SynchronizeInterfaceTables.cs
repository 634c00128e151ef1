/*
 * Reads a database staged in the repository's interface tables during synchronization. The query
 * texts are built by a SynchronizeInterfaceTablesQueryCommands created from the same parameters,
 * and each Get method runs its query through Read, which opens a SQL Server command on the
 * repository connection and turns every row into a synchronization object. A failure or a
 * cancellation makes the method return a failed result with no rows, and failures are also passed
 * to the exception handler when one is set. PreCmdImportOperations validates the staged rows
 * first, so the rows it marks failed are then left out by the error_failed condition of every
 * query.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Dependencies;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Model.Data.Tables.Triggers;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;

namespace Brivitro.App.Data.InterfaceTables
{
    /// <summary>
    /// Imports a database that was described in the interface tables: the import_* staging tables
    /// of the repository (SynchronizeInterfaceTablesQueryCommands). The staged rows are validated
    /// before a command-line import, and read over the repository connection like any SQL Server
    /// source.
    /// </summary>
    public class SynchronizeInterfaceTables : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Built once in the constructor from the same parameters as the base, so the query texts
        /// and this reader see the same database name, filter and custom fields.
        /// </summary>
        private readonly SynchronizeInterfaceTablesQueryCommands commands;

        /// <summary>
        /// Overrides the base property with the derived command type, so callers reach the
        /// interface-table queries without a cast.
        /// </summary>
        public override SynchronizeInterfaceTablesQueryCommands Commands => commands;

        public SynchronizeInterfaceTables(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            commands = new SynchronizeInterfaceTablesQueryCommands(synchronizeParameters);
        }

        /// <summary>
        /// The source type this reader reports.
        /// </summary>
        protected virtual SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.InterfaceTables;

        /// <summary>
        /// The database whose staged rows are imported: the name of the documented database.
        /// </summary>
        protected string DatabaseNameToImport => SynchronizeParameters.DatabaseName;

        /// <summary>
        /// The connection to the repository that holds the interface tables.
        /// </summary>
        protected object Connection => SynchronizeParameters.Connection;

        /// <summary>
        /// Validates the staged rows and marks the failing ones; any exception is reported and
        /// stops the import.
        /// </summary>
        public override bool PreCmdImportOperations()
        {
            try
            {
                // The validation receives the same handler, so it can report row problems itself;
                // its result is returned unchanged.
                return App.StaticData.UnitOfWork.InterfaceTables.ValidateAllImportTables(DatabaseNameToImport, ExceptionHandler);
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return false;
            }
        }

        /// <summary>
        /// Runs a query and turns every row into a synchronization object; false (after the
        /// handler is told) when the query fails or the import is cancelled.
        /// </summary>
        private bool Read<T>(string query, Func<DbDataReader, T> create, List<T> results)
        {
            // A blank query counts as success with nothing read; the dependencies query is always
            // empty, so GetDependencies succeeds with no rows through this path.
            if (string.IsNullOrWhiteSpace(query))
            {
                return true;
            }

            try
            {
                // Both the command and the reader are disposed on every exit, including the early
                // return on cancellation.
                using (SqlCommand command = CommandsWithTimeout.SqlServer(query, Connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Cancellation is checked before each row, so a cancelled read returns
                        // false with the rows read so far left in results; the Get methods then
                        // build a failed result and drop them.
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return false;
                        }

                        // create runs once per row while the reader is positioned on it, and each
                        // Get method fetches GetCustomFieldsData again for every row.
                        results.Add(create(reader));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported with the base caption and progress manager, and only when a
                // handler is set; the read then counts as failed either way.
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Counts under the same blank-query, cancellation and error rules as Read, but hands each
        /// row to ReadCount instead of collecting objects.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            if (string.IsNullOrWhiteSpace(query.Query))
            {
                return true;
            }

            try
            {
                using (SqlCommand command = CommandsWithTimeout.SqlServer(query.Query, Connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return false;
                        }

                        ReadCount(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return false;
            }

            return true;
        }

        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            var results = new List<ObjectSynchronizationObject>();
            // Every Get method follows one pattern: an empty list is filled by Read and wrapped as
            // a success, or a failed result is returned without it.
            return Read(query.Query, reader => new ObjectSynchronizationObject(reader, GetCustomFieldsData()), results)
                ? new ObjectsSynchronizationResult(true, results)
                : new ObjectsSynchronizationResult(false);
        }

        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var results = new List<ColumnSynchronizationObject>();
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

        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var results = new List<TriggerSynchronizationObject>();
            return Read(query, reader => new TriggerSynchronizationObject(reader, GetCustomFieldsData()), results)
                ? new TriggersSynchronizationResult(true, results)
                : new TriggersSynchronizationResult(false);
        }

        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            // When parameters may not be read, the result is a success and the query is never run.
            if (!canReadParameters)
            {
                return new ParametersSynchronizationResult(true);
            }

            var results = new List<ParameterSynchronizationObject>();
            return Read(query, reader => new ParameterSynchronizationObject(reader, GetCustomFieldsData()), results)
                ? new ParametersSynchronizationResult(true, results)
                : new ParametersSynchronizationResult(false);
        }

        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            var results = new List<DependencySynchronizationObject>();
            // Dependencies are the one kind built without custom fields data.
            return Read(query, reader => new DependencySynchronizationObject(reader), results)
                ? new DependenciesSynchronizationResult(true, results)
                : new DependenciesSynchronizationResult(false);
        }

        /// <summary>
        /// Lineage comes from parsing the staged definitions; null when parsing fails.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            // Cancellation or an unset SQL dialect give an empty list rather than the null of a
            // failure, and the parser is not called.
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
                return null;
            }
        }
    }
}
