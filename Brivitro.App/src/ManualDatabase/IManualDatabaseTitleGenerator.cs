using Brivitro.App.Containers.Interfaces;

namespace Brivitro.App.ManualDatabase
{
    /// <summary>
    /// Generates the title of a new manual database.
    /// </summary>
    public interface IManualDatabaseTitleGenerator : ITitleGeneratorService
    {
    }
}
