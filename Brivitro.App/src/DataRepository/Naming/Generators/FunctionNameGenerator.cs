/*
 * Builds a function's display name from an optional documentation prefix, an optional schema, the
 * name and an optional title in parentheses. The name options switch each part on or off.
 */
using Brivitro.App.DataRepository.Models;
using System.Text;

namespace Brivitro.App.DataRepository.Naming.Generators
{
    public class FunctionNameGenerator : INameGenerator
    {
        public string Generate(IModel model, NameOptions options)
        {
            IFunction function = model as IFunction;

            StringBuilder name = new StringBuilder();

            // The documentation prefix is added only for a function that belongs to a
            // documentation other than the current one. For example, documentation Sales, schema
            // dbo, name fn and title Total give Sales.dbo.fn (Total).
            if (options.Documentation && options.CurrentDocumentation != null && options.CurrentDocumentation.Id != function.Documentation?.Id)
            {
                string documentationName = NameBuilder.For(function.Documentation).WithTitle().Build();
                name.Append(documentationName).Append(".");
            }

            if (options.Schema)
            {
                var type = function.Documentation.Type;
                // The schema is shown when it is non-empty and either the function's own
                // documentation or the current documentation has ShowSchemaEffective set.
                if (!string.IsNullOrEmpty(function.Schema) &&
                    (function.Documentation.ShowSchemaEffective ||
                     (options.CurrentDocumentation?.ShowSchemaEffective == true)))
                {
                    name.Append(function.Schema).Append(".");
                }
            }

            name.Append(function.Name);

            if (options.Title && !string.IsNullOrEmpty(function.Title))
                name.Append($" ({function.Title})");

            return name.ToString();
        }
    }
}
