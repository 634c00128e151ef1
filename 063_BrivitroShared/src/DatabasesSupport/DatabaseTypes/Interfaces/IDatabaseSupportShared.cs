namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces
{
    /// <summary>
    /// What every support of a source type tells the layers below the desktop program.
    /// </summary>
    public interface IDatabaseSupportShared
    {
        /// <summary>
        /// Whether column data of the source can be profiled.
        /// </summary>
        bool HasEnabledProfiling { get; }
    }
}
