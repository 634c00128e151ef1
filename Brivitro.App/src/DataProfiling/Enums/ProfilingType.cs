/*
 * Four profiling modes; Full is zero, so an unset field reads as Full.
 */
namespace Brivitro.App.DataProfiling.Enums
{
    public enum ProfilingType
    {
        Full,
        Distribution,
        Values,
        Refresh,
    }
}
