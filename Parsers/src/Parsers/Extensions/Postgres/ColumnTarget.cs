/*
 * Builds a column from a column-reference target and sets its alias, using an empty string when no
 * alias is written.
 */
using Parsers.Domain;

namespace Parsers.Extensions.Postgres
{

    internal static class ColumnTarget
    {
        internal static Column GetColumn(this PostgreSQLParser.ColumnTargetContext ctx)
        {
            Column col = ColumnRef.GetColumn(ctx.columnref());
            col.Alias = ctx.target_alias()?.GetFullText()?.RemoveWrapping() ?? string.Empty;

            return col;
        }
    }
}
