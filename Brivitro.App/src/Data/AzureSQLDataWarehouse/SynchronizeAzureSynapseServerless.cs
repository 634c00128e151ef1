/*
 * Runs the base warehouse synchronization for a serverless target, but replaces trigger and
 * unique-constraint retrieval with fixed results that report success without using the query or
 * the objects.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using Brivitro.Import.Models;
using Brivitro.Model.Enums;

namespace Brivitro.App.Data.AzureSQLDataWarehouse
{
    internal class SynchronizeAzureSynapseServerless : SynchronizeAzureSQLDataWarehouse
    {
        public SynchronizeAzureSynapseServerless(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// Both arguments go unused; the result only carries a success flag of true.
        /// </summary>
        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(wasSuccessful: true);
        }
        /// <summary>
        /// Same as the trigger override: nothing is read, and success is passed positionally as
        /// true.
        /// </summary>
        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new UniqueConstraintsSynchronizationResult(true);
        }
    }
}
