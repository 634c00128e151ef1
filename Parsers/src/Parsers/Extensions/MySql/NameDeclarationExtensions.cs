/*
 * Reads the name and schema of a MySQL name declaration, each through RemoveWrapping. The name
 * falls back to the dotted name, and an absent part gives an empty string, not null.
 */
using Antlr4.Runtime;

namespace Parsers.Extensions.MySql
{
    internal static class NameDeclarationExtensions
    {
        internal static string GetName(this MySqlParser.Name_declarationContext context)
        {
            return context.name?.GetText().RemoveWrapping() ?? context.dot_name?.GetText().RemoveWrapping() ?? string.Empty;
        }

        internal static string GetSchema(this MySqlParser.Name_declarationContext context)
        {
            return context.schema?.GetText().RemoveWrapping() ?? string.Empty;
        }
    }
}
