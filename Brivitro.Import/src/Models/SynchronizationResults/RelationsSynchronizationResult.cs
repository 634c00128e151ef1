/*
 * Carries the outcome of a relation synchronization as a success flag and the relations found.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Tables.Relations;

namespace Brivitro.Import.Models.SynchronizationResults
{
    public class RelationsSynchronizationResult
    {
        public bool WasSuccessful { get; set; }
        /// <summary>
        /// The empty array default keeps this property non-null when only the flag is given.
        /// </summary>
        public IEnumerable<RelationSynchronizationObject> SynchronizationRelations { get; set; } = new RelationSynchronizationObject[0];

        /// <summary>
        /// Sets the flag through the other constructor first, then replaces the default. Passing
        /// null here makes the property null.
        /// </summary>
        public RelationsSynchronizationResult(bool wasSuccessful, IEnumerable<RelationSynchronizationObject> synchronizationRelations) : this(wasSuccessful)
        {
            SynchronizationRelations = synchronizationRelations;
        }

        public RelationsSynchronizationResult(bool wasSuccessful)
        {
            WasSuccessful = wasSuccessful;
        }
    }
}
