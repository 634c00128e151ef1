/*
 * Extracts unwrapped table and schema names from a MySQL table reference. The dotted table form is
 * used when the plain one is absent, and an empty string when neither exists.
 */
using Parsers.Domain;

namespace Parsers.Extensions.MySql;

internal static class TableNameExtensions
{
    internal static string GetName(this MySqlParser.TableNameContext context)
    {
        return context.table?.GetText()?.RemoveWrapping()
               ?? context.dot_table?.GetText()?.RemoveWrapping()
               ?? string.Empty;
    }

    internal static string GetSchema(this MySqlParser.TableNameContext context)
    {
        return context.schema?.GetText()?.RemoveWrapping()
               ?? string.Empty;
    }
}
