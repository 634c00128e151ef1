/*
 * Builds a domain Table from a parsed multi-part table name, taking the alias from a separate,
 * optional alias context.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class FullTableName
{
    internal static Table GetTable(this TSqlParser.Full_table_nameContext context, TSqlParser.As_table_aliasContext aliasContext = null)
    {
        if (context == null)
        {
            return null;
        }

        var name = context.table?.GetText().RemoveWrapping();
        // The alias is null when no alias context is passed or it lacks a table alias, because the
        // chain stops at the first missing part.
        var alias = aliasContext?.table_alias()?.id_()?.GetFullText()?.RemoveWrapping();
        var schema = context.schema?.GetText().RemoveWrapping();
        var db = context.database?.GetText().RemoveWrapping();
        var server = context.server?.GetText().RemoveWrapping();

        return Table.New(name, alias, schema, db, server);
    }
}
