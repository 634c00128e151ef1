using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.DBTConnector;
using Brivitro.DBTConnector.Models;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Brivitro.App.Data.DBTCore
{
    /// <summary>
    /// Reads a dbt Core project from its manifest (and catalog, when there is one): the
    /// connection is the DBTPackage that the connection support loaded. Every model node is a
    /// view-type object whose subtype is its materialization; columns, relationship tests and
    /// unique tests become columns, relations and unique constraints. There is no server to query,
    /// so the query texts are not used.
    /// </summary>
    internal class SynchronizeDBTCore : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        private readonly SynchronizeDatabaseQueryCommands commands;
        private List<Node> modelNodes;

        public override SynchronizeDatabaseQueryCommands Commands => commands;

        public SynchronizeDBTCore(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            commands = new SynchronizeDatabaseQueryCommands(synchronizeParameters);
        }

        private DBTPackage Package => SynchronizeParameters.Connection as DBTPackage;

        /// <summary>
        /// The model nodes that pass the object filter, read once per instance; empty when the
        /// connection holds no package.
        /// </summary>
        private List<Node> ModelNodes => modelNodes ??= (Package?.GetModelNodes() ?? new List<Node>())
            .Where(node => !SynchronizeParameters.IsObjectFilteredOut(node.Schema, node.Name, FilterObjectTypeEnum.FilterObjectType.View))
            .ToList();

        public override bool CountObjects(ImportQuery query)
        {
            if (Package == null)
            {
                return false;
            }

            // Nodes are read as views, so they are counted once, for the view entry only.
            if (query.ObjectType != FilterObjectTypeEnum.FilterObjectType.View)
            {
                return true;
            }

            ReadCount(SharedObjectTypeEnum.ObjectType.View, ModelNodes
                .GroupBy(node => node.Schema ?? string.Empty)
                .ToDictionary(group => group.Key, group => group.Count()));
            return true;
        }

        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            if (Package == null)
            {
                return new ObjectsSynchronizationResult(false);
            }

            var results = new List<ObjectSynchronizationObject>();
            if (query.ObjectType != FilterObjectTypeEnum.FilterObjectType.View)
            {
                return new ObjectsSynchronizationResult(true, results);
            }

            try
            {
                foreach (var node in ModelNodes)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        return new ObjectsSynchronizationResult(false);
                    }

                    results.Add(new ObjectSynchronizationForDBTObject(node, SynchronizeParameters.DatabaseName));
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }

            return new ObjectsSynchronizationResult(true, results);
        }

        /// <summary>
        /// The documented columns of each node, in their catalog order when the catalog gives one
        /// and otherwise in the order the manifest lists them.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            if (Package == null)
            {
                return new ColumnsSynchronizationResult(false);
            }

            var results = new List<ColumnSynchronizationObject>();
            foreach (var node in ModelNodes)
            {
                var columns = node.Columns ?? new List<Column>();
                for (int i = 0; i < columns.Count; i++)
                {
                    var column = columns[i];
                    results.Add(new ColumnSynchronizationObject
                    {
                        DatabaseName = SynchronizeParameters.DatabaseName,
                        TableSchema = node.Schema,
                        TableName = node.Name,
                        TableType = "VIEW",
                        Name = column.Name,
                        Position = column.Index >= 0 ? column.Index : i + 1,
                        Datatype = column.DataType,
                        Description = column.Description,
                        Nullable = column.Nullable
                    });
                }
            }

            return new ColumnsSynchronizationResult(true, results);
        }

        /// <summary>
        /// Relationship tests of the project between two model nodes.
        /// </summary>
        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            if (Package == null)
            {
                return new RelationsSynchronizationResult(false);
            }

            try
            {
                var results = Package.GetRelationships()
                    .Select(relationship => (RelationSynchronizationObject)new RelationSynchronizationObjectForDBTCore(relationship, GetCustomFieldsData()))
                    .ToList();
                return new RelationsSynchronizationResult(true, results);
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new RelationsSynchronizationResult(false);
            }
        }

        /// <summary>
        /// Columns with a unique test become unique constraints of their node.
        /// </summary>
        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            if (Package == null)
            {
                return new UniqueConstraintsSynchronizationResult(false);
            }

            try
            {
                var results = Package.GetUniqueColumns()
                    .Select(uniqueColumn => (UniqueConstraintSynchronizationObject)new UniqueConstraintSynchronizationObjectForDbt(uniqueColumn, GetCustomFieldsData()))
                    .ToList();
                return new UniqueConstraintsSynchronizationResult(true, results);
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new UniqueConstraintsSynchronizationResult(false);
            }
        }

        /// <summary>
        /// A dbt project has no routines, so there are no parameters.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }

        /// <summary>
        /// A dbt project has no triggers.
        /// </summary>
        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        /// <summary>
        /// Dependencies between nodes are built as lineage from their compiled SQL instead.
        /// </summary>
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }

        /// <summary>
        /// Lineage comes from parsing the compiled SQL of the nodes; null when parsing fails.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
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
