/*
 * Carries the outcome of a unique constraint synchronization as a success flag and the constraints
 * found.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Tables.Constraints;

namespace Brivitro.Import.Models.SynchronizationResults
{
    public class UniqueConstraintsSynchronizationResult
    {
        public bool WasSuccesfull { get; set; }
        /// <summary>
        /// The empty array default stays in place only when the flag-only constructor is used.
        /// </summary>
        public IEnumerable<UniqueConstraintSynchronizationObject> SynchronizationConstraints { get; set; } = new UniqueConstraintSynchronizationObject[0];

        /// <summary>
        /// This constructor does not chain to the other one but sets both values directly. Passing
        /// null makes the constraint list null.
        /// </summary>
        public UniqueConstraintsSynchronizationResult(bool wasSuccessfull, IEnumerable<UniqueConstraintSynchronizationObject> synchronizationConstraints)
        {
            WasSuccesfull = wasSuccessfull;
            SynchronizationConstraints = synchronizationConstraints;
        }

        public UniqueConstraintsSynchronizationResult(bool wasSuccessfull)
        {
            WasSuccesfull = wasSuccessfull;
        }
    }
}
