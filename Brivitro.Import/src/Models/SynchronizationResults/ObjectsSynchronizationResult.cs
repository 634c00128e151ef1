/*
 * Carries the outcome of an object synchronization as a success flag and the objects found.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Object;

namespace Brivitro.Import.Models.SynchronizationResults
{
    public class ObjectsSynchronizationResult
    {
        public bool WasSuccesfull { get; set; }
        /// <summary>
        /// The empty array default keeps this property non-null when only the flag is given.
        /// </summary>
        public IEnumerable<ObjectSynchronizationObject> SynchronizationObjects { get; set; } = new ObjectSynchronizationObject[0];

        /// <summary>
        /// Sets the flag through the other constructor first, then replaces the default. Passing
        /// null here makes the property null.
        /// </summary>
        public ObjectsSynchronizationResult(bool wasSuccessfull, IEnumerable<ObjectSynchronizationObject> synchronizationObjects) : this(wasSuccessfull)
        {
            SynchronizationObjects = synchronizationObjects;
        }

        public ObjectsSynchronizationResult(bool wasSuccessfull)
        {
            WasSuccesfull = wasSuccessfull;
        }
    }
}
