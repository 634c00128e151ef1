/*
 * Marks a synchronization run as a local-file import. Every overridden import step ignores its
 * query and returns an immediate success that carries no data, so nothing is counted or read from
 * any source.
 */
using System;
using System.Collections.Generic;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;

namespace Brivitro.App.Data.LocalFile
{
    public class SynchronizeLocalFile : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        public SynchronizeLocalFile(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            // The flag is set only after the base constructor has run, so code inside the base
            // constructor does not yet see it.
            SynchronizeParameters.IsLocalFileImport = true;
        }

        /// <summary>
        /// A new command object is built from the parameters on every read of Commands, so no state
        /// carries over from one access to the next.
        /// </summary>
        public override SynchronizeDatabaseQueryCommands Commands => new SynchronizeDatabaseQueryCommands(SynchronizeParameters);

        protected virtual DatabaseType DatabaseType => DatabaseType.LocalFile;
        protected virtual bool WithCustomFields => false;

        public override bool CountObjects(ImportQuery query)
        {
            return true; // Nothing to count here in Local File
        }

        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new ColumnsSynchronizationResult(true);
        }

        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }

        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            // An empty array is passed as the object collection here. The manual-database import
            // instead omits the collection and uses the single-argument constructor.
            return new ObjectsSynchronizationResult(true, Array.Empty<ObjectSynchronizationObject>());
        }
        /// <summary>
        /// canReadParameters and the objects to synchronize are ignored; parameters are reported as
        /// synchronized whatever the arguments are.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }

        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new RelationsSynchronizationResult(true);
        }

        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new UniqueConstraintsSynchronizationResult(true);
        }
    }
}
