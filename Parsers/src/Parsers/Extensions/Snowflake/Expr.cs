/*
 * Maps a Snowflake expression node to a Column by taking the first shape that matches. Windowed
 * calls reduce to their inner expression, while functions, qualified column names and subqueries
 * go to their own converters. Anything left becomes a constant or a general expression. In that
 * last case each nested sub-expression is converted recursively and attached as a source column,
 * so the result is a tree that mirrors the expression.
 */
using System.Linq;
using Parsers.Domain;
using Parsers.Helpers;

namespace Parsers.Extensions.Snowflake
{
    internal static class Expr
    {
        internal static Column GetColumn(this SnowflakeParser.ExprContext context)
        {
            if (context is null)
            {
                return Column.Empty;
            }

            // With an OVER clause the window part is dropped and the column comes from the inner
            // expression. Single throws if there are zero or several expr children.
            if (context.over_clause() is not null)
            {
                return context.expr()
                    .Single()
                    .GetColumn();
            }

            if (context.functions() is not null)
            {
                return context.functions().GetColumn();
            }

            if (context.full_column_name() is not null)
            {
                return context.full_column_name().GetColumn();
            }

            if (context.subquery() is not null)
            {
                return context.subquery().GetColumn();
            }

            return context.GetExpressionColumn();
        }

        private static Column GetExpressionColumn(this SnowflakeParser.ExprContext ctx)
        {
            var exprContexts = ctx.expr();

            Column column;
            // A literal keeps its text as Name with type Const; anything else keeps it as Def with
            // type Expression. For example, a + b gives Def "a + b" with source columns a and b.
            if (ctx.primitive_expression() is not null)
            {
                column = new Column
                {
                    Position = ctx.GetPosition(),
                    Name = ctx.GetFullText(),
                    Type = ColumnType.Const
                };
            }
            else
            {
                column = new Column
                {
                    Position = ctx.GetPosition(),
                    Def = ctx.GetFullText(),
                    Type = ColumnType.Expression
                };
            }

            // Each child goes back through GetColumn, so nested functions, names and subqueries
            // get their own converters.
            foreach (var expr in exprContexts)
            {
                column.Source.Columns.Add(expr.GetColumn());
            }

            return column;
        }
    }
}
