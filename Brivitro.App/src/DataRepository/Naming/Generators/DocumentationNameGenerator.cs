/*
 * Names a documentation by its title when the options ask for titles and a title is set, otherwise
 * by its name. The static overload applies the same rule to plain strings.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.DataRepository.Naming.Generators
{
	public class DocumentationNameGenerator : INameGenerator
	{
		public string Generate(IModel model, NameOptions options)
		{
			IDocumentation documentation = model as IDocumentation;

			if (options.Title && !string.IsNullOrEmpty(documentation.Title))
				return documentation.Title;

			return documentation.Name;
		}

		public static string Generate(string documentationTitle, string documentationName, NameOptions options)
		{
			if (options.Title && !string.IsNullOrEmpty(documentationTitle))
				return documentationTitle;

			return documentationName;
		}
	}
}
