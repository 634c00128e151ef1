/*
 * Builds a name string for a model according to the given NameOptions.
 */
using Brivitro.App.DataRepository.Naming;

namespace Brivitro.App.DataRepository.Naming
{
    public interface INameGenerator
    {
        string Generate(IModel model, NameOptions options);
    }
}
