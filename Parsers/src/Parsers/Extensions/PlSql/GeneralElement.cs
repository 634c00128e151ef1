/*
 * Reads a general element as an object identifier for INTO targets. Any shape other than exactly
 * one trailing part yields ObjectIdentifier.Empty.
 */
using Parsers.Domain;

namespace Parsers.Extensions.PlSql;

internal static class GeneralElement
    {
    internal static ObjectIdentifier GetIdentifier(this PlSqlParser.General_elementContext? ctx)
    {
        if (ctx is null)
        {
            return ObjectIdentifier.Empty;
        }

        if ((ctx.general_element_part()?.Length ?? 0) != 1)
        {
            return ObjectIdentifier.Empty;
        }

        // The single part supplies both the schema (its id expression) and the name (its
        // identifier), while the nested general element supplies the database.
        var schema = ctx.general_element_part()[0]?.id_expression()?.GetText()?.RemoveWrapping() ?? string.Empty;
        var database = ctx.general_element()?.GetText()?.RemoveWrapping() ?? string.Empty;
        var name = ctx.general_element_part()[0]?.identifier()?.GetText()?.RemoveWrapping() ?? string.Empty;

        // The constructor takes name first, then schema, database and an empty server.
        return new ObjectIdentifier(name, schema, database, string.Empty);
    }
}
