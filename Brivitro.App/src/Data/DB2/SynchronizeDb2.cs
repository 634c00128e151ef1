/*
 * Reads database metadata from a DB2 server over ODBC for the synchronization pipeline. The
 * metadata readers for objects, relations, columns, triggers, unique constraints, parameters and
 * dependencies each run the SQL text they receive on the synchronization connection. Each turns
 * every returned row into a synchronization object, most of them with custom-field data, and wraps
 * the list in a success result. An exception goes to the optional exception handler and becomes a
 * failed result with no list, so a partial read is never returned. Only the object-reading and
 * counting loops poll the cancellation flag in the shared synchronize parameters, and counting
 * runs on the import database row's connection instead.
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
using Parsers.Domain;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;
using System.Threading;

namespace Brivitro.App.Data.DB2
{
    internal class SynchronizeDb2 : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Query builder created once from the same parameters that the base class gets; the
        /// Commands override exposes it with its DB2-specific type.
        /// </summary>
        private readonly SynchronizeDb2QueryCommands commands;
        public override SynchronizeDb2QueryCommands Commands => commands;

        public SynchronizeDb2(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            this.commands = new SynchronizeDb2QueryCommands(synchronizeParameters);
        }

        /// <summary>
        /// The server renders its timestamp as text in DB2's YYYY-MM-DD HH24:MI:SS pattern, which
        /// lines up with the .NET pattern yyyy-MM-dd HH:mm:ss parsed below with the invariant
        /// culture, so a zero-padded 24-hour value such as 14:05:09 parses the same under any local
        /// culture.
        /// </summary>
        public override DateTime? GetServerTime()
        {
            using OdbcCommand command = CommandsWithTimeout.Odbc(
                "select VARCHAR_FORMAT(CURRENT TIMESTAMP, 'YYYY-MM-DD HH24:MI:SS') AS date FROM SYSIBM.SYSDUMMY1",
                SynchronizeParameters.ImportDatabaseRow.Connection);
            using OdbcDataReader odbcReader = command.ExecuteReader();
            if (odbcReader.Read())
            {
                string serverTimeString = odbcReader["date"] as string;
                // ParseExact is not guarded here, so text that does not match the pattern throws
                // out of this method instead of returning null.
                DateTime serverTime = DateTime.ParseExact(serverTimeString, "yyyy-MM-dd HH:mm:ss",
                    System.Globalization.CultureInfo.InvariantCulture);
                return serverTime;
            }
            // Null only when the dummy table yields no row.
            return null;
        }

        /// <summary>
        /// True covers both a blank query, where nothing is counted, and a full pass of every row
        /// through ReadCount; false means cancellation or a failure already passed to the exception
        /// handler.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            if (!string.IsNullOrWhiteSpace(query.Query))
            {
                try
                {
                    // Unlike the readers below, this runs on the import database row's connection,
                    // not SynchronizeParameters.Connection.
                    var reader = CommandsWithTimeout.Odbc(query.Query, SynchronizeParameters.ImportDatabaseRow.Connection).ExecuteReader();
                    while (reader.Read())
                    {
                        // Checked before each row, so rows read before a cancel have already gone
                        // through ReadCount.
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return false;
                        }
                        // count
                        ReadCount(reader);
                    }
                }
                catch (Exception ex)
                {
                    // With no handler set, the error is dropped silently and only the false return
                    // reports it.
                    ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                    return false;
                }
            }
            return true;
        }

        public override ObjectsSynchronizationResult GetObjects(ImportQuery query,
            in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            var objects = new List<ObjectSynchronizationObject>();
            try
            {
                // A blank query skips execution and still yields a success result with an empty
                // list.
                if (!string.IsNullOrWhiteSpace(query.Query))
                {
                    var reader = CommandsWithTimeout.Odbc(query.Query, SynchronizeParameters.Connection).ExecuteReader();
                    while (reader.Read())
                    {
                        // A cancel discards the objects already collected and returns a failed
                        // result.
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return new ObjectsSynchronizationResult(false);
                        }
                        // GetCustomFieldsData is called again for every row and handed to the
                        // constructor together with the reader positioned on the current row.
                        var objectObj = new ObjectSynchronizationObject(reader, GetCustomFieldsData());
                        objects.Add(objectObj);
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the other readers, no message text is passed, so the handler gets only
                // the exception.
                ExceptionHandler?.Handle(e, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }
            return new ObjectsSynchronizationResult(true, objects);
        }

        /// <summary>
        /// The relation, column, trigger, unique-constraint and parameter readers share one
        /// pattern: there is no blank-query guard and no cancellation check, so an empty string
        /// goes to the driver as is and a started catalog query is read to its end.
        /// </summary>
        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var relations = new List<RelationSynchronizationObject>();
            try
            {
                var reader = CommandsWithTimeout.Odbc(query, SynchronizeParameters.Connection).ExecuteReader();

                while (reader.Read())
                {
                    var relation = new RelationSynchronizationObject(reader, GetCustomFieldsData());
                    relations.Add(relation);
                }
            }
            catch (Exception e)
            {
                // A failure partway through the read drops every relation collected so far.
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new RelationsSynchronizationResult(false);
            }
            return new RelationsSynchronizationResult(true, relations);
        }

        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var columns = new List<ColumnSynchronizationObject>();
            try
            {
                OdbcDataReader reader = CommandsWithTimeout.Odbc(query, SynchronizeParameters.Connection).ExecuteReader();
                while (reader.Read())
                {
                    var column = new ColumnSynchronizationObject(reader, GetCustomFieldsData());
                    columns.Add(column);
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new ColumnsSynchronizationResult(false);
            }
            return new ColumnsSynchronizationResult(true, columns);
        }

        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var parameters = new List<TriggerSynchronizationObject>();
            try
            {
                OdbcDataReader reader = CommandsWithTimeout.Odbc(query, SynchronizeParameters.Connection).ExecuteReader();
                while (reader.Read())
                {
                    var p = new TriggerSynchronizationObject(reader, GetCustomFieldsData());
                    parameters.Add(p);
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new TriggersSynchronizationResult(false);
            }
            return new TriggersSynchronizationResult(true, parameters);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var constraints = new List<UniqueConstraintSynchronizationObject>();
            try
            {
                OdbcDataReader reader = CommandsWithTimeout.Odbc(query, SynchronizeParameters.Connection).ExecuteReader();
                while (reader.Read())
                {
                    var constraint = new UniqueConstraintSynchronizationObject(reader, this.GetCustomFieldsData());
                    constraints.Add(constraint);
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new UniqueConstraintsSynchronizationResult(false);
            }
            return new UniqueConstraintsSynchronizationResult(true, constraints);
        }

        /// <summary>
        /// When canReadParameters is false the query is never run and the result reports success
        /// without a list.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize,
            bool canReadParameters = true)
        {
            if (!canReadParameters) return new ParametersSynchronizationResult(true);
            var parameters = new List<ParameterSynchronizationObject>();
            try
            {
                OdbcDataReader reader = CommandsWithTimeout.Odbc(query, SynchronizeParameters.Connection).ExecuteReader();
                while (reader.Read())
                {
                    var p = new ParameterSynchronizationObject(reader, GetCustomFieldsData());
                    parameters.Add(p);
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new ParametersSynchronizationResult(false);
            }
            return new ParametersSynchronizationResult(true, parameters);
        }

        /// <summary>
        /// Among the metadata readers, only this one disposes its command and reader with using
        /// blocks, and dependency objects are built from the row alone without custom-field data.
        /// </summary>
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            var dependencies = new List<DependencySynchronizationObject>();
            try
            {
                using (OdbcCommand cmd = CommandsWithTimeout.Odbc(query, SynchronizeParameters.Connection))
                using (OdbcDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var r = new DependencySynchronizationObject(reader);
                        dependencies.Add(r);
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new DependenciesSynchronizationResult(false);
            }
            return new DependenciesSynchronizationResult(true, dependencies);
        }

        /// <summary>
        /// Lineage comes from the shared parser helper instead of an ODBC query, using the import
        /// database row, the configured SQL dialect and the caller's cancellation token.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            try
            {
                return DataFlowHelper.DefaultDataLineageFromParser(SynchronizeParameters.ImportDatabaseRow, string.Empty,
                    SqlDialect!.Value, dataLineageCache, cancellationToken, SynchronizeParameters, ProgressManager);
            }
            catch
            {
                // Any exception is swallowed without reaching the exception handler, so callers
                // must treat null as failure.
                return null;
            }
        }
    }
}
