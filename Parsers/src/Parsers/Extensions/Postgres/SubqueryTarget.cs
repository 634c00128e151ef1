
/*
 * Turns a subquery target into a query column named by its alias, or empty without one, carrying
 * the result columns of the first select clause found inside the subquery.
 */
using Parsers.Domain;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class SubqueryTarget
{
    internal static Column GetColumn(this SubqueryTargetContext ctx)
    {
        var columnName = ctx.target_alias()?.GetFullText().RemoveWrapping() ?? string.Empty;

        var subQuery = ctx.subquery.GetFirstDescendant<Select_clauseContext>().GetQuery();

        return Column.NewQuery(columnName, ctx.GetPosition(), ctx.GetFullText(), subQuery.ResultColumns);
    }
}
