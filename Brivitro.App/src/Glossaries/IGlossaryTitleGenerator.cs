using Brivitro.App.Containers.Interfaces;

namespace Brivitro.App.Glossaries
{
    /// <summary>
    /// Generates the title of a new glossary.
    /// </summary>
    public interface IGlossaryTitleGenerator : ITitleGeneratorService
    {
    }
}
