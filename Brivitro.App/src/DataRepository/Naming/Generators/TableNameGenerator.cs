/*
 * Builds a table's display name from an optional documentation prefix, an optional schema, the
 * name and an optional title in parentheses.
 */
using Brivitro.App.DataRepository.Models;
using System.Text;

namespace Brivitro.App.DataRepository.Naming.Generators
{
	public class TableNameGenerator : INameGenerator
	{
		public string Generate(IModel model, NameOptions options)
		{
			ITable table = model as ITable;
			StringBuilder name = new StringBuilder();
			
			if (options.Documentation && options.CurrentDocumentation != null && options.CurrentDocumentation.Id != table.Documentation.Id)
			{
				string documentationName = NameBuilder.For(table.Documentation).WithTitle().Build();
				name.Append(documentationName).Append(".");
			}

			if (options.Schema)
			{
				var type = table.Documentation.Type;
				// The schema requires a non-empty value and either the table documentation's
				// ShowSchemaEffective or options.SchowSchema. For example, schema sales with name
				// Orders gives sales.Orders.
				if (!string.IsNullOrEmpty(table.Schema)
                    && (table.Documentation.ShowSchemaEffective || options.SchowSchema))
                    name.Append(table.Schema).Append(".");
            }

            name.Append(table.Name);

            if (options.Title && !string.IsNullOrEmpty(table.Title))
				name.Append($" ({table.Title})");

			return name.ToString();
		}
	}
}
