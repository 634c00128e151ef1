using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Extensions;
using Brivitro.Shared.Enums;
using Cassandra;
using System;
using System.Collections.Generic;

namespace Brivitro.App.Data.Cassandra
{
    /// <summary>
    /// Reads a Cassandra keyspace through the driver session (CommandsWithTimeout.Cassandra) with
    /// the system_schema queries of SynchronizeCassandraQueryCommands. Tables and materialized
    /// views are the objects; the keyspace is both their database and their schema. Cassandra
    /// has no relations, unique constraints, routines, triggers or dependencies, so those steps
    /// succeed with no rows.
    /// </summary>
    public class SynchronizeCassandra : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        private readonly SynchronizeCassandraQueryCommands commands;

        public override SynchronizeCassandraQueryCommands Commands => commands;

        public SynchronizeCassandra(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            commands = new SynchronizeCassandraQueryCommands(synchronizeParameters);
        }

        /// <summary>
        /// The open session of the import; null when the connection is not a Cassandra session.
        /// </summary>
        protected ISession Session => CommandsWithTimeout.Cassandra(SynchronizeParameters.ImportDatabaseRow.Connection);

        /// <summary>
        /// Runs a query with the import's read timeout.
        /// </summary>
        protected RowSet Execute(string query)
        {
            return Session.Execute(new SimpleStatement(query).SetReadTimeoutMillis(CommandsWithTimeout.Timeout * 1000));
        }

        /// <summary>
        /// Counts tables and views of the keyspace (the "count" column); other types and blank
        /// queries count nothing and succeed. Returns false on cancel or error.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            if (string.IsNullOrWhiteSpace(query.Query)
                || (query.ObjectType != FilterObjectTypeEnum.FilterObjectType.Table && query.ObjectType != FilterObjectTypeEnum.FilterObjectType.View))
            {
                return true;
            }

            var objectType = query.ObjectType == FilterObjectTypeEnum.FilterObjectType.View
                ? SharedObjectTypeEnum.ObjectType.View
                : SharedObjectTypeEnum.ObjectType.Table;
            try
            {
                using (RowSet rowset = Execute(query.Query))
                {
                    foreach (var row in rowset)
                    {
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return false;
                        }

                        ReadCount(objectType, SynchronizeParameters.DatabaseName, row.Field<int>("count"));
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

        /// <summary>
        /// Tables come from system_schema.tables (table_name) and materialized views from
        /// system_schema.views (view_name); the comment is the description. Objects the filter
        /// leaves out are skipped.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            var results = new List<ObjectSynchronizationObject>();
            if (string.IsNullOrWhiteSpace(query.Query)
                || (query.ObjectType != FilterObjectTypeEnum.FilterObjectType.Table && query.ObjectType != FilterObjectTypeEnum.FilterObjectType.View))
            {
                return new ObjectsSynchronizationResult(true, results);
            }

            bool isView = query.ObjectType == FilterObjectTypeEnum.FilterObjectType.View;
            try
            {
                using (RowSet rowset = Execute(query.Query))
                {
                    foreach (var row in rowset)
                    {
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return new ObjectsSynchronizationResult(false);
                        }

                        string name = row.Field<string>(isView ? "view_name" : "table_name");
                        if (SynchronizeParameters.IsObjectFilteredOut(name, query.ObjectType))
                        {
                            continue;
                        }

                        string keyspace = row.Field<string>("keyspace_name");
                        var objectType = isView ? SharedObjectTypeEnum.ObjectType.View : SharedObjectTypeEnum.ObjectType.Table;
                        var synchronizationObject = new ObjectSynchronizationObject
                        {
                            Name = name,
                            Schema = keyspace,
                            DatabaseName = keyspace,
                            Type = SharedObjectTypeEnum.TypeToString(objectType),
                            Subtype = SharedObjectSubtypeEnum.TypeToString(objectType,
                                isView ? SharedObjectSubtypeEnum.ObjectSubtype.MaterializedView : SharedObjectSubtypeEnum.ObjectSubtype.Table),
                            Description = row.Field<string>("comment")
                        };
                        synchronizationObject.Initialize();
                        results.Add(synchronizationObject);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }

            return new ObjectsSynchronizationResult(true, results);
        }

        /// <summary>
        /// The columns of system_schema.columns, with their kind (partition_key, clustering or
        /// regular) as the constraint type. A column is skipped only when its owner's name is
        /// filtered out both as a table and as a view, because the name may stand for either.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var results = new List<ColumnSynchronizationObject>();
            if (string.IsNullOrWhiteSpace(query))
            {
                return new ColumnsSynchronizationResult(true, results);
            }

            try
            {
                using (RowSet rowset = Execute(query))
                {
                    foreach (var row in rowset)
                    {
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return new ColumnsSynchronizationResult(false);
                        }

                        string tableName = row.Field<string>("table_name");
                        if (SynchronizeParameters.IsObjectFilteredOut(tableName, FilterObjectTypeEnum.FilterObjectType.Table)
                            && SynchronizeParameters.IsObjectFilteredOut(tableName, FilterObjectTypeEnum.FilterObjectType.View))
                        {
                            continue;
                        }

                        results.Add(new ColumnSynchronizationObject(row));
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new ColumnsSynchronizationResult(false);
            }

            return new ColumnsSynchronizationResult(true, results);
        }

        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new RelationsSynchronizationResult(true);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new UniqueConstraintsSynchronizationResult(true);
        }

        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }

        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }
    }
}
