using Brivitro.App.Containers.Interfaces;

namespace Brivitro.App.Glossaries
{
    /// <summary>
    /// Adds glossaries.
    /// </summary>
    public interface IGlossaryAddingService : IContainerAddingService
    {
    }
}
