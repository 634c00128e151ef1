/*
 * Reads database metadata from an SAP ASE server for synchronization. Each reader method runs a
 * query through CommandsWithTimeout.SapAse, walks the rows with a data reader, and turns each row
 * into a synchronization object. The objects are wrapped in a result whose first argument is a
 * success flag. Query errors are not thrown to the caller: they go to ExceptionHandler, and the
 * method returns a result with the flag set to false. GetServerTime and CountObjects use
 * ImportDatabaseRow.Connection, while the Get methods use SynchronizeParameters.Connection. Only
 * CountObjects and GetObjects check DbSynchLocker for cancellation while reading.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using AdoNetCore.AseClient;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Models;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Dependencies;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Model.Data.Tables.Triggers;

namespace Brivitro.App.Data.SapAse
{
    /// <summary>
    /// Fills the SAP ASE side of the SynchronizeDatabaseQuery contract; the shared helpers such as
    /// ExceptionHandler, ProgressManager, errorMessageCaption, ReadCount and GetCustomFieldsData
    /// come from the base class.
    /// </summary>
    class SynchronizeSapAse : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Built once in the constructor from the same parameters passed to the base, and exposed
        /// through the Commands override.
        /// </summary>
        private readonly SynchronizeSapAseQueryCommands commands;

        /// <summary>
        /// Narrows the base Commands property to the SAP ASE command type, so callers get queries
        /// for this engine.
        /// </summary>
        public override SynchronizeSapAseQueryCommands Commands => this.commands;

        public SynchronizeSapAse(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            this.commands = new SynchronizeSapAseQueryCommands(synchronizeParameters);
        }

        /// <summary>
        /// Asks the server for its current time as text and parses it with the invariant culture.
        /// Returns null only when the query yields no row; parse errors are not caught here and
        /// reach the caller.
        /// </summary>
        public override DateTime? GetServerTime()
        {
            using (var command = CommandsWithTimeout.SapAse(@"select convert(varchar, getdate(), 23) as date",
                            SynchronizeParameters.ImportDatabaseRow.Connection))
            using (var dr = command.ExecuteReader())
            {
                if (dr.Read())
                {
                    // The text must match "yyyy-MM-dd HH:mm:ss" once any "T" separator is turned
                    // into a space, so a value with a "T" between date and time parses the same as
                    // one with a space.
                    return DateTime.ParseExact((dr["date"] as string).Replace("T", " "),
                                                "yyyy-MM-dd HH:mm:ss",
                                                System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            return null;
        }

        /// <summary>
        /// A blank query counts as success with nothing read, so object kinds without a count query
        /// do not stop the run.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            if (string.IsNullOrWhiteSpace(query.Query))
                return true;

            try
            {
                using (var command = CommandsWithTimeout.SapAse(query.Query,
                                                              SynchronizeParameters.ImportDatabaseRow.Connection))
                {
                    using (var dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Cancellation is checked before each row, so a cancel stops the loop
                            // without handling the rest of the rows and reports failure.
                            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                                return false;
                            ReadCount(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message is passed on, and false tells the caller that counting did
                // not finish.
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A blank query gives a successful result with an empty list instead of an error.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            var objectsToReturn = new List<ObjectSynchronizationObject>();

            try
            {
                if (!string.IsNullOrWhiteSpace(query.Query))
                {
                    using (var command = CommandsWithTimeout.SapAse(query.Query,
                                                                  SynchronizeParameters.Connection))
                    {
                        using (var dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                                    return new ObjectsSynchronizationResult(false);

                                // This first object is built without custom fields and only serves
                                // as a lookup key. A full object is built from the same row only
                                // when no match exists yet.
                                var dep = new ObjectSynchronizationObject(dr,
                                    Array.Empty<SynchronizeCustomFieldData>());
                                // Rows match on name, database, schema and type. The search is
                                // linear over the list collected so far, so the cost grows with
                                // the square of the row count.
                                var parentDependency = objectsToReturn.Where(x => x.Name == dep.Name &&
                                                                                  x.DatabaseName == dep.DatabaseName &&
                                                                                  x.Schema == dep.Schema &&
                                                                                  x.Type == dep.Type
                                                                             ).FirstOrDefault();
                                // A definition split across rows is joined in read order. For
                                // example, three rows for one procedure with texts "A", "B" and
                                // "C" give one object whose Definition is "ABC", so the query's
                                // row order decides the result.
                                if (parentDependency != null)
                                {
                                    // multipart dependencies definition fix
                                    parentDependency.Definition += dep.Definition;
                                }
                                else
                                {
                                    var synchObject = new ObjectSynchronizationObject(dr, GetCustomFieldsData());
                                    objectsToReturn.Add(synchObject);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other readers, this one passes a null message to the handler. A
                // failure discards any objects already collected.
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }

            return new ObjectsSynchronizationResult(true, objectsToReturn);
        }

        /// <summary>
        /// Builds one relation object per row, with no merging and no cancellation check.
        /// objectsToSynchronize is not read here; the query alone decides which relations come
        /// back.
        /// </summary>
        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var objectsToReturn = new List<RelationSynchronizationObject>();

            try
            {
                using (var command = CommandsWithTimeout.SapAse(query, SynchronizeParameters.Connection))
                {
                    using (var dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var synchObject = new RelationSynchronizationObject(dr, GetCustomFieldsData());
                            objectsToReturn.Add(synchObject);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new RelationsSynchronizationResult(false);
            }

            return new RelationsSynchronizationResult(true, objectsToReturn);
        }

        /// <summary>
        /// Builds one column object per row with its custom field data. Rows are not merged, and a
        /// failure on any row drops every column read so far.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var objectsToReturn = new List<ColumnSynchronizationObject>();

            try
            {
                using (var command = CommandsWithTimeout.SapAse(query, SynchronizeParameters.Connection))
                {
                    using (var dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var synchObject = new ColumnSynchronizationObject(dr, GetCustomFieldsData());
                            objectsToReturn.Add(synchObject);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new ColumnsSynchronizationResult(false);
            }

            return new ColumnsSynchronizationResult(true, objectsToReturn);
        }

        /// <summary>
        /// Triggers split across rows are merged as in GetObjects, but here the key is trigger
        /// name, table schema and database only. Two triggers with the same name in one schema and
        /// database therefore end up in one object.
        /// </summary>
        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var objectsToReturn = new List<TriggerSynchronizationObject>();

            try
            {
                using (var command = CommandsWithTimeout.SapAse(query, SynchronizeParameters.Connection))
                {
                    using (var dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var trig = new TriggerSynchronizationObject(dr,
                                Array.Empty<SynchronizeCustomFieldData>());
                            var parentTrig = objectsToReturn.Where(x =>
                                x.TriggerName == trig.TriggerName &&
                                x.TableSchema == trig.TableSchema &&
                                x.DatabaseName == trig.DatabaseName).FirstOrDefault();
                            if (parentTrig != null)
                            {
                                // multipart trigger definition fix
                                parentTrig.Definition += trig.Definition;
                            }
                            else
                            {
                                TriggerSynchronizationObject synchObject = new TriggerSynchronizationObject(dr, GetCustomFieldsData());
                                objectsToReturn.Add(synchObject);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new TriggersSynchronizationResult(false);
            }
            // A success result carries every merged trigger, each with the custom fields of its
            // first row.
            return new TriggersSynchronizationResult(true, objectsToReturn);
        }

        /// <summary>
        /// Builds one unique constraint object per row with custom field data. There is no merging,
        /// so a multi-column constraint appears as whatever rows the query returns.
        /// </summary>
        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var objectsToReturn = new List<UniqueConstraintSynchronizationObject>();

            try
            {
                using (var command = CommandsWithTimeout.SapAse(query, SynchronizeParameters.Connection))
                {
                    using (var dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var synchObject = new UniqueConstraintSynchronizationObject(dr, GetCustomFieldsData());
                            objectsToReturn.Add(synchObject);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new UniqueConstraintsSynchronizationResult(false);
            }
            return new UniqueConstraintsSynchronizationResult(true, objectsToReturn);
        }

        /// <summary>
        /// When canReadParameters is false, the method reports success with no parameters and never
        /// opens a command, so callers can skip parameter reading without it being treated as an
        /// error.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            if (!canReadParameters)
                return new ParametersSynchronizationResult(true);

            var objectsToReturn = new List<ParameterSynchronizationObject>();
            try
            {
                using (var command = CommandsWithTimeout.SapAse(query, SynchronizeParameters.Connection))
                {
                    using (var dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Each row becomes one parameter with its custom field data, kept in
                            // the order the query returns the rows.
                            var param = new ParameterSynchronizationObject(dr, GetCustomFieldsData());
                            objectsToReturn.Add(param);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new ParametersSynchronizationResult(false);
            }

            return new ParametersSynchronizationResult(true, objectsToReturn);
        }

        /// <summary>
        /// Dependency objects are built from the row alone, without custom field data, unlike the
        /// other readers.
        /// </summary>
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            var objectsToReturn = new List<DependencySynchronizationObject>();

            try
            {
                using (var command = CommandsWithTimeout.SapAse(query, SynchronizeParameters.Connection))
                {
                    using (var dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var synchObject = new DependencySynchronizationObject(dr);
                            objectsToReturn.Add(synchObject);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new DependenciesSynchronizationResult(false);
            }

            // The list holds every row read. Duplicates from the query are kept as they are,
            // because no merge step runs here.
            return new DependenciesSynchronizationResult(true, objectsToReturn);
        }
    }
}
