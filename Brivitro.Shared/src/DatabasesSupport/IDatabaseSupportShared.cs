namespace Brivitro.Shared.DatabasesSupport
{
    /// <summary>
    /// What every part of the program may ask about a kind of source, without the desktop program.
    /// </summary>
    public interface IDatabaseSupportShared
    {
        /// <summary>
        /// Whether column data of this kind of source can be profiled.
        /// </summary>
        bool HasEnabledProfiling { get; }
    }
}
