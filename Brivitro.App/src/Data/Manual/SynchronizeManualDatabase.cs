/*
 * Handles a manually entered database type. Every overridden import step ignores its query and
 * returns success at once without reading anything, so the steps can run in any order and give the
 * same results.
 */
using System.Collections.Generic;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Object;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;

namespace Brivitro.App.Data.Manual
{
    public class SynchronizeManualDatabase : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        protected virtual DatabaseType DatabaseType => DatabaseType.ManualDatabase; 
        /// <summary>
        /// A new command object is built from the parameters on every read of Commands.
        /// </summary>
        public override SynchronizeDatabaseQueryCommands Commands => new SynchronizeDatabaseQueryCommands(SynchronizeParameters);

        /// <summary>
        /// No setup beyond the base constructor. Unlike the local-file import, this constructor
        /// sets no import-kind flag on the parameters.
        /// </summary>
        public SynchronizeManualDatabase(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters) { }

        public override bool CountObjects(Brivitro.Import.Models.ImportQuery query)
        {
            return true; // Nothing to count here in Manual Entry
        }

        /// <summary>
        /// No object collection is passed, unlike the local-file import, which supplies an empty
        /// array. What the result then holds is left to the single-argument constructor.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(Brivitro.Import.Models.ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            return new ObjectsSynchronizationResult(true);
        }

        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<Brivitro.Import.Models.ObjectRow> objectsToSynchronize)
        {
            return new RelationsSynchronizationResult(true);
        }

        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<Brivitro.Import.Models.ObjectRow> objectsToSynchronize)
        {
            return new ColumnsSynchronizationResult(true);
        }

        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<Brivitro.Import.Models.ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<Brivitro.Import.Models.ObjectRow> objectsToSynchronize)
        {
            return new UniqueConstraintsSynchronizationResult(true);
        }

        /// <summary>
        /// canReadParameters makes no difference; parameters are never read.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<Brivitro.Import.Models.ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }

        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }
    }
}
