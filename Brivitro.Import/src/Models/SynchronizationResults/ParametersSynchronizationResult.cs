/*
 * Carries the outcome of a parameter synchronization as a success flag and the parameters found.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Procedures.Parameters;

namespace Brivitro.Import.Models.SynchronizationResults
{
    public class ParametersSynchronizationResult
    {
        public bool WasSuccesfull { get; set; }
        /// <summary>
        /// The empty array default keeps this property non-null when only the flag is given.
        /// </summary>
        public IEnumerable<ParameterSynchronizationObject> SynchronizationParameters { get; set; } = new ParameterSynchronizationObject[0];

        public ParametersSynchronizationResult(bool wasSuccesfull)
        {
            WasSuccesfull = wasSuccesfull;
        }

        /// <summary>
        /// Chains to the flag-only constructor and then replaces the empty default. Passing null
        /// here makes the property null.
        /// </summary>
        public ParametersSynchronizationResult(bool wasSuccesfull, IEnumerable<ParameterSynchronizationObject> synchronizationParameters) : this(wasSuccesfull)
        {
            SynchronizationParameters = synchronizationParameters;
        }
    }
}
