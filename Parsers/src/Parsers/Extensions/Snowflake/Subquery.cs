/*
 * Turns a Snowflake scalar subquery into a query column whose only source is the subquery's single
 * result column. Any other result count yields Column.Empty, and the subquery is parsed without
 * outer CTE data.
 */
using System;
using Parsers.Domain;

namespace Parsers.Extensions.Snowflake;

internal static class Subquery
{
    internal static Column GetColumn(this SnowflakeParser.SubqueryContext ctx)
    {
        var subqueryResult = ctx.query_statement()?.GetQuery();
        var sub = subqueryResult;
        return sub is null || sub.ResultColumns.Count != 1
            ? Column.Empty
            : new Column()
            {
                Position = ctx.GetPosition(),
                Def = ctx.GetFullText(),
                Type = ColumnType.Query,
                Source = { Columns = { sub.ResultColumns[0] } }
            };
    }
}
