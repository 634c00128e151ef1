/*
 * Names a lookup by its name, adding the title in parentheses when titles are requested and one is
 * set. A model that is not a lookup gets an empty string.
 */
using Brivitro.App.DataRepository.Models;
using System.Text;

namespace Brivitro.App.DataRepository.Naming.Generators
{
    class LookupNameGenerator : INameGenerator
    {
		public string Generate(IModel model, NameOptions options)
		{
            ILookup lookup = model as ILookup;

			if (lookup == null)
				return string.Empty;

			StringBuilder name = new StringBuilder();
			name.Append(lookup.Name);

			if (options.Title && !string.IsNullOrEmpty(lookup.Title))
				name.Append($" ({lookup.Title})");

			return name.ToString();
		}
	}
}
