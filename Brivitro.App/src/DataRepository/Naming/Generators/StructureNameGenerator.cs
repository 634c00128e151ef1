/*
 * Builds a structure's display name from an optional documentation prefix, an optional schema, the
 * name and an optional title in parentheses.
 */
using Brivitro.App.DataRepository.Models;
using System.Text;

namespace Brivitro.App.DataRepository.Naming.Generators
{
    public class StructureNameGenerator : INameGenerator
    {
		public string Generate(IModel model, NameOptions options)
		{
            IStructure structure = model as IStructure;
			StringBuilder name = new StringBuilder();

			if (options.Documentation && options.CurrentDocumentation != null && options.CurrentDocumentation.Id != structure.Documentation.Id)
			{
				string documentationName = NameBuilder.For(structure.Documentation).WithTitle().Build();
				name.Append(documentationName).Append(".");
			}

			if (options.Schema)
			{
				var type = structure.Documentation.Type;
				// The schema is shown only when it is non-empty and either the structure's
				// documentation has ShowSchemaEffective set or options.SchowSchema is on.
				if (!string.IsNullOrEmpty(structure.Schema)
                    && (structure.Documentation.ShowSchemaEffective || options.SchowSchema))
                    name.Append(structure.Schema).Append(".");
			}

			name.Append(structure.Name);

			// For example, name Orders with title Customer orders gives Orders (Customer orders)
			// when titles are requested.
			if (options.Title && !string.IsNullOrEmpty(structure.Title))
				name.Append($" ({structure.Title})");

			return name.ToString();
		}
	}
}
