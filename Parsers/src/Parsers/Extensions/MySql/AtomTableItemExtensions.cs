/*
 * Turns a MySQL atom table item into a Table whose identifier takes name and schema from the table
 * name and has no database. The alias is unwrapped, or an empty string when absent, and null input
 * gives null.
 */
using Parsers.Domain;

namespace Parsers.Extensions.MySql
{
    internal static class AtomTableItemExtensions
    {
        internal static Table GetTable(this MySqlParser.AtomTableItemContext context)
        {
            if (context is null) return null;

            var identifier = new ObjectIdentifier(
                context.tableName()?.GetName(),
                schema: context.tableName()?.GetSchema(),
                database: null);

            return new Table
            {
                Alias = context.alias?.GetText()?.RemoveWrapping() ?? string.Empty,
                Identifier = identifier
            };
        }
    }
}
