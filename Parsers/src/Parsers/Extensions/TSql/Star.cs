/*
 * Turns a parsed T-SQL star select item, bare or qualified, into a star Column whose table, schema
 * and database parts come from the item's optional qualifier.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class Star
{
    internal static Column GetColumn(this TSqlParser.StarContext ctx)
    {
        // A bare * has no table_name, so the ?. chains leave table, schema and database all null.
        var column = Column.NewStar(
            ctx.asterisk()
                .table_name()
                ?.table
                ?.GetText()
                ?.RemoveWrapping(),
            string.Empty,
            ctx.asterisk()
                .table_name()
                ?.schema
                ?.GetText()
                ?.RemoveWrapping(),
            ctx.asterisk()
                .table_name()
                ?.database
                ?.GetText()
                ?.RemoveWrapping()
        );
        // Def keeps the whole item text, qualifier included, alongside the split name parts.
        column.Def = ctx.GetFullText()?.RemoveWrapping();
        return column;
    }
}
