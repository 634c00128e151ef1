using Brivitro.App.Containers.Interfaces;

namespace Brivitro.App.Domains
{
    /// <summary>
    /// Generates the title of a new business domain.
    /// </summary>
    public interface IDomainTitleGenerator : ITitleGeneratorService
    {
    }
}
