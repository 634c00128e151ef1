/*
 * Carries the outcome of a column synchronization as a success flag and the columns found.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Tables.Columns;

namespace Brivitro.Import.Models.SynchronizationResults
{
    public class ColumnsSynchronizationResult
    {
        public bool WasSuccesfull { get; set; }
        /// <summary>
        /// The empty array default means the one-argument constructor never leaves this property
        /// null.
        /// </summary>
        public IEnumerable<ColumnSynchronizationObject> SynchronizationColumns { get; set; } = new ColumnSynchronizationObject[0];

        public ColumnsSynchronizationResult(bool wasSuccesfull)
        {
            WasSuccesfull = wasSuccesfull;
        }

        /// <summary>
        /// Chains to the flag-only constructor and then replaces the default list. Passing null
        /// here makes the property null.
        /// </summary>
        public ColumnsSynchronizationResult(bool wasSuccesfull, IEnumerable<ColumnSynchronizationObject> synchronizationColumns) : this(wasSuccesfull)
        {
            SynchronizationColumns = synchronizationColumns;
        }
    }
}
