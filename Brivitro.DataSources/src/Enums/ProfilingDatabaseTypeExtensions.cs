/*
 * Reports whether a profiling database type equals any of the given values; a null or empty list
 * returns false.
 */
using System.Linq;

namespace Brivitro.DataSources.Enums
{
    public static class ProfilingDatabaseTypeExtensions
    {
        public static bool EqualsAny(this ProfilingDatabaseTypeEnum.ProfilingDatabaseType type, params ProfilingDatabaseTypeEnum.ProfilingDatabaseType[] types)
        {
            if (types == null || !types.Any())
                return false;
            return types.Any(x => x.Equals(type));
        }
    }

}
