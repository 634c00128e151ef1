/*
 * Carries the outcome of a dependency synchronization as a success flag and the dependencies
 * found.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Dependencies;

namespace Brivitro.Import.Models.SynchronizationResults
{
    public class DependenciesSynchronizationResult
    {
        public bool WasSuccesfull { get; set; }
        /// <summary>
        /// The empty array default keeps this property non-null when only the flag is given.
        /// </summary>
        public IEnumerable<DependencySynchronizationObject> SynchronizationDependencies { get; set; } = new DependencySynchronizationObject[0];

        public DependenciesSynchronizationResult(bool wasSuccesfull)
        {
            WasSuccesfull = wasSuccesfull;
        }

        /// <summary>
        /// Chains to the flag-only constructor and then replaces the empty default. Passing null
        /// here makes the property null.
        /// </summary>
        public DependenciesSynchronizationResult(bool wasSuccesfull, IEnumerable<DependencySynchronizationObject> synchronizationDependencies) : this(wasSuccesfull)
        {
            SynchronizationDependencies = synchronizationDependencies;
        }
    }
}
