/*
 * Carries the outcome of a trigger synchronization as a success flag and the triggers found.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Tables.Triggers;

namespace Brivitro.Import.Models.SynchronizationResults
{
    public class TriggersSynchronizationResult
    {
        public bool WasSuccessful { get; set; }
        /// <summary>
        /// The empty array default keeps this property non-null when only the flag is given.
        /// </summary>
        public IEnumerable<TriggerSynchronizationObject> SynchronizationTriggers { get; set; } = new TriggerSynchronizationObject[0];

        public TriggersSynchronizationResult(bool wasSuccessful)
        {
            WasSuccessful = wasSuccessful;
        }

        /// <summary>
        /// Chains to the flag-only constructor and then replaces the empty default. Passing null
        /// here makes the property null.
        /// </summary>
        public TriggersSynchronizationResult(bool wasSuccessful, IEnumerable<TriggerSynchronizationObject> synchronizationTriggers) : this(wasSuccessful)
        {
            SynchronizationTriggers = synchronizationTriggers;
        }
    }
}
