/*
 * Builds a procedure's display name from an optional documentation prefix, an optional schema, the
 * name and an optional title in parentheses. These follow the same rules as the function
 * generator.
 */
using Brivitro.App.DataRepository.Models;
using System.Text;

namespace Brivitro.App.DataRepository.Naming.Generators
{
    public class ProcedureNameGenerator : INameGenerator
    {
        public string Generate(IModel model, NameOptions options)
        {
            IProcedure procedure = model as IProcedure;

            StringBuilder name = new StringBuilder();

            // For example, with every option on, a procedure from another documentation reads
            // Hr.dbo.Payroll (Monthly run). The same procedure viewed from its own documentation
            // reads dbo.Payroll (Monthly run).
            if (options.Documentation && options.CurrentDocumentation != null && options.CurrentDocumentation.Id != procedure.Documentation?.Id)
            {
                string documentationName = NameBuilder.For(procedure.Documentation).WithTitle().Build();
                name.Append(documentationName).Append(".");
            }

            if (options.Schema)
            {
                var type = procedure.Documentation.Type;
                // The schema appears only when it is non-empty and the procedure's documentation
                // or the current documentation has ShowSchemaEffective true.
                if (!string.IsNullOrEmpty(procedure.Schema) &&
                    (procedure.Documentation.ShowSchemaEffective ||
                     (options.CurrentDocumentation?.ShowSchemaEffective == true)))
                {
                    name.Append(procedure.Schema).Append(".");
                }
            }

            name.Append(procedure.Name);

            if (options.Title && !string.IsNullOrEmpty(procedure.Title))
                name.Append($" ({procedure.Title})");

            return name.ToString();
        }
    }
}
