/*
 * Names a domain by its title, or returns null when the model is not a domain.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.DataRepository.Naming.Generators
{
    public class DomainNameGenerator : INameGenerator
	{
		public string Generate(IModel model, NameOptions options)
		{
			IDomain domain = model as IDomain;
			return domain?.Title;
		}
	}
}
