/*
 * Gives every repository model an empty name, whatever the options say.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.DataRepository.Naming.Generators
{
    public class RepositoryNameGenerator : INameGenerator
    {
        public string Generate(IModel model, NameOptions options)
        {
            return string.Empty;
        }
    }
}
