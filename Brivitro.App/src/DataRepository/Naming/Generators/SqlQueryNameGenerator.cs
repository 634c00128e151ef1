/*
 * Builds a SQL query's display name from an optional documentation prefix, an optional schema, the
 * name and an optional title in parentheses.
 */
using Brivitro.App.DataRepository.Models;
using System.Text;

namespace Brivitro.App.DataRepository.Naming.Generators
{
	public class SqlQueryNameGenerator : INameGenerator
	{
		public string Generate(IModel model, NameOptions options)
		{
			ISqlQuery sqlQuery = model as ISqlQuery;

			StringBuilder name = new StringBuilder();

			if (options.Documentation && options.CurrentDocumentation != null && options.CurrentDocumentation.Id != sqlQuery.Documentation.Id)
			{
				string documentationName = NameBuilder.For(sqlQuery.Documentation).WithTitle().Build();
				name.Append(documentationName).Append(".");
			}

			// Unlike the function and view generators, this schema override comes from
			// options.SchowSchema and not from the current documentation's ShowSchemaEffective.
			if (options.Schema
                && !string.IsNullOrEmpty(sqlQuery.Schema)
                && (sqlQuery.Documentation.ShowSchemaEffective || options.SchowSchema))
                name.Append(sqlQuery.Schema).Append(".");

            name.Append(sqlQuery.Name);

			if (options.Title && !string.IsNullOrEmpty(sqlQuery.Title))
				name.Append($" ({sqlQuery.Title})");

			return name.ToString();
		}
	}
}
