/*
 * Builds a view's display name from an optional documentation prefix, an optional schema, the name
 * and an optional title in parentheses.
 */
using Brivitro.App.DataRepository.Models;
using System.Text;

namespace Brivitro.App.DataRepository.Naming.Generators
{
	public class ViewNameGenerator : INameGenerator
	{
		public string Generate(IModel model, NameOptions options)
		{
			IView view = model as IView;
			StringBuilder name = new StringBuilder();

			if (options.Documentation && options.CurrentDocumentation != null && options.CurrentDocumentation.Id != view.Documentation?.Id)
			{
				string documentationName = NameBuilder.For(view.Documentation).WithTitle().Build();
				name.Append(documentationName).Append(".");
			}

			if (options.Schema)
			{
				var type = view.Documentation.Type;
				// The schema follows the function generator's rule. It must be non-empty, and
				// either the view's documentation or the current documentation must have
				// ShowSchemaEffective set.
				if (!string.IsNullOrEmpty(view.Schema)
                    && (view.Documentation.ShowSchemaEffective || options.CurrentDocumentation?.ShowSchemaEffective == true))
                    name.Append(view.Schema).Append(".");
            }

            name.Append(view.Name);

            if (options.Title && !string.IsNullOrEmpty(view.Title))
				name.Append($" ({view.Title})");

			return name.ToString();
		}
	}
}
