using System;

namespace Brivitro.App.DataProfiling.Exceptions
{
    /// <summary>
    /// Profiling may run but its results may not be saved in the repository (the repository's
    /// settings allow profiling without saving).
    /// </summary>
    public class DataProfilingSavingDisabledException : Exception
    {
        public DataProfilingSavingDisabledException()
            : base("Saving data profiling results is disabled in this repository.")
        {
        }
    }
}
