/*
 * Names a glossary by its title alone and ignores the options.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.DataRepository.Naming.Generators
{
	class GlossaryNameGenerator : INameGenerator
	{
		public string Generate(IModel model, NameOptions options)
		{
			IGlossary glossary = model as IGlossary;

			return glossary.Title;
		}
	}
}
