using System;

namespace Brivitro.App.DataProfiling.Exceptions
{
    /// <summary>
    /// Profiling is turned off in the repository's settings, so nothing can be profiled.
    /// </summary>
    public class DataProfilingDisabledException : Exception
    {
        public DataProfilingDisabledException()
            : base("Data profiling is disabled in this repository.")
        {
        }
    }
}
