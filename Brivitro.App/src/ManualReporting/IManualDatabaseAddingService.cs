using Brivitro.App.Containers.Interfaces;

namespace Brivitro.App.ManualReporting
{
    /// <summary>
    /// Adds manual databases and manual reporting containers.
    /// </summary>
    public interface IManualDatabaseAddingService : IContainerAddingService
    {
    }
}
