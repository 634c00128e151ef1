/*
 * Runs synchronization for a custom connector by wrapping the synchronization model of a database
 * type chosen at construction. The constructor gets that model from the support factory, gives it
 * a new ObjectsCounter and then builds the connector's query commands around it, so the model has
 * to exist before the commands. Columns, dependencies, objects, parameters, relations, triggers
 * and unique constraints are each fetched by passing the call straight to the wrapped model and
 * returning its result unchanged.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Helpers.CustomConnectors;
using Brivitro.App.Tools;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Data.CustomConnector
{
    internal class SynchronizeCustomConnector : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Inner model that does the actual reads; it is set once in the constructor and shared
        /// with the commands.
        /// </summary>
        private readonly SynchronizeDatabaseQuery synchronizeDatabase;
        private readonly SynchronizeCustomConnectorQueryCommands commands;
        /// <summary>
        /// Overrides the base class commands with the connector's own command set, which is built
        /// on the same inner model.
        /// </summary>
        public override SynchronizeCustomConnectorQueryCommands Commands => commands;

        public SynchronizeCustomConnector(SynchronizeParameters synchronizeParameters,
            SharedDatabaseTypeEnum.DatabaseType? databaseType) : base(synchronizeParameters)
        {
            synchronizeDatabase = DatabaseSupportFactory.GetDatabaseSupport(databaseType, false)
                .GetSynchronizeModel(synchronizeParameters);

            // The counter is attached before the model is handed to the commands, so the commands
            // reach this counter through the model.
            synchronizeDatabase.ObjectsCounter = new ObjectsCounter();
            this.commands = new SynchronizeCustomConnectorQueryCommands(synchronizeParameters, synchronizeDatabase);
        }

        /// <summary>
        /// Reports success without counting anything, and the query is not read.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            return true;
        }

        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return synchronizeDatabase.GetColumns(query, in objectsToSynchronize);
        }

        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return synchronizeDatabase.GetDependencies(query);
        }

        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            // Only the query is forwarded to the inner model.
            return synchronizeDatabase.GetObjects(query);
        }

        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            // The canReadParameters flag is passed on unchanged, so the inner model decides
            // whether parameters are read.
            return synchronizeDatabase.GetParameters(query, in objectsToSynchronize, canReadParameters);
        }

        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return synchronizeDatabase.GetRelations(query, in objectsToSynchronize);
        }

        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return synchronizeDatabase.GetTriggers(query, in objectsToSynchronize);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return synchronizeDatabase.GetUniqueConstraints(query, in objectsToSynchronize);
        }
    }
}
