using System;

namespace Brivitro.Helpers.Threading
{
    public static class ThreadingHelper
    {
        /// <summary>
        /// Number of parallel tasks for Parallel loops: one per processor, at least one.
        /// </summary>
        public static int GetMaxDegreeOfParallelism()
        {
            return Math.Max(1, Environment.ProcessorCount);
        }
    }
}
