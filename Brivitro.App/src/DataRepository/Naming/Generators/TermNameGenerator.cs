/*
 * Names a term by its title alone and ignores the options.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.DataRepository.Naming.Generators
{
	class TermNameGenerator : INameGenerator
	{
		public string Generate(IModel model, NameOptions options)
		{
			ITerm term = model as ITerm;

			return term.Title;
		}
	}
}
