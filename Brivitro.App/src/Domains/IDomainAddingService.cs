using Brivitro.App.Containers.Interfaces;

namespace Brivitro.App.Domains
{
    /// <summary>
    /// Adds business domains.
    /// </summary>
    public interface IDomainAddingService : IContainerAddingService
    {
    }
}
