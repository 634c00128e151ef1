/*
 * Turns a windowed aggregate call from the T-SQL parse tree into a function Column whose sources
 * are the columns its arguments refer to. GetColumn passes the aggregate node to the private
 * GetSourceColumns iterator. That iterator yields one column for the main argument, a star column
 * for a * argument, and one column per entry of an expression list. The source table, CTE map and
 * table list go unchanged to Expression.GetColumn.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql
{
    internal static class AggregateWindowed
    {
        internal static Column GetColumn(this TSqlParser.Aggregate_windowedContext context, Table? sourceTable = null, Dictionary<string, Query>? cteData = null, List<Table>? tables = null)
        {
            TSqlParser.Aggregate_windowed_functionContext aggregateNode = context?.aggregate_windowed_function();
            if (aggregateNode is not null)
            {
                // Name and alias stay empty and the function name comes from the parser's name
                // token, which may be null. The sources argument is an iterator, so argument
                // columns are built only when it is enumerated.
                return Column.NewFunction(string.Empty, string.Empty, null, aggregateNode.GetSourceColumns(sourceTable, cteData, tables), aggregateNode.name?.Text);
            }

            // A null context, or one without an aggregate function, gives Column.Empty rather than
            // null.
            return Column.Empty;
        }

        private static IEnumerable<Column> GetSourceColumns(this TSqlParser.Aggregate_windowed_functionContext context, Table? sourceTable, Dictionary<string, Query>? cteData = null, List<Table>? tables = null)
        {
            if (context is null)
            {
                yield break;
            }

            // A DISTINCT/ALL-qualified argument takes precedence and the bare expression is the
            // fallback. The three checks below are independent, so a node matching several of them
            // yields several columns.
            TSqlParser.ExpressionContext aggregateExpr = context.all_distinct_expression()?.expression() ?? context.expression();
            if (aggregateExpr is not null)
            {
                yield return Expression.GetColumn(aggregateExpr, sourceTable, cteData, tables);
            }

            if (context.STAR() is not null)
            {
                yield return Column.NewStar(sourceTable);
            }

            TSqlParser.ExpressionContext[] exprList = context.expression_list()?.expression() ?? Array.Empty<TSqlParser.ExpressionContext>();
            foreach (TSqlParser.ExpressionContext expr in exprList)
            {
                yield return Expression.GetColumn(expr, sourceTable, cteData, tables);
            }
        }
    }
}
