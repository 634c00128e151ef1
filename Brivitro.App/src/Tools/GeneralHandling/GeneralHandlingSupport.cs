using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Shared.Tools.Exceptions;
using System.Collections.Generic;

namespace Brivitro.App.Tools.GeneralHandling
{
    /// <summary>
    /// Settings shared by all handling: an override of the handling method (for example a summary
    /// in place of single dialogs, or no dialogs in command-line runs) and the results stored
    /// meanwhile.
    /// </summary>
    public static class GeneralHandlingSupport
    {
        private static readonly object storeLock = new object();
        private static readonly List<IHandlingResult> storedHandlingResults = new List<IHandlingResult>();

        /// <summary>
        /// When set, replaces the handling method of messages and exceptions.
        /// </summary>
        public static HandlingMethodEnumeration.HandlingMethod? OverrideHandlingMethod { get; set; }

        /// <summary>
        /// A copy of the results stored so far.
        /// </summary>
        public static IReadOnlyList<IHandlingResult> StoredHandlingResults
        {
            get
            {
                lock (storeLock)
                {
                    return storedHandlingResults.ToArray();
                }
            }
        }

        /// <summary>
        /// Stores the result; null is ignored.
        /// </summary>
        public static void StoreResult(IHandlingResult handlingResult)
        {
            if (handlingResult == null)
            {
                return;
            }
            lock (storeLock)
            {
                storedHandlingResults.Add(handlingResult);
            }
        }

        public static void ClearStoredHandlingResults()
        {
            lock (storeLock)
            {
                storedHandlingResults.Clear();
            }
        }
    }
}
