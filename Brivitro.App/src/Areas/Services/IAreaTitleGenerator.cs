using Brivitro.App.Containers.Interfaces;

namespace Brivitro.App.Areas.Services
{
    /// <summary>
    /// Generates the title of a new area.
    /// </summary>
    public interface IAreaTitleGenerator : ITitleGeneratorService
    {
    }
}
