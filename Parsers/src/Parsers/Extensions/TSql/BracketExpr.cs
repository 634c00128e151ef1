/*
 * Resolves a bracketed expression into a Column. An inner expression is delegated to its own
 * GetColumn and returned as is. A subquery is parsed as a statement, and its result columns become
 * sources of an expression column carrying this node's position and text. Anything else returns
 * that bare expression column.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql
{
    internal static class BracketExpr
    {
        internal static Column GetColumn(this TSqlParser.Bracket_exprContext context, Table? sourceTable = null, Dictionary<string, Query>? cteData = null, List<Table>? tables = null)
        {
            if (context is null)
            {
                // let's assume this is never going to happen
                return new Column();
            }

            var column = new Column();

            column.Position = context.GetPosition();
            column.Def = context.GetFullText();
            column.Type = ColumnType.Expression;

            // expression
            if (context.bracket_expression()?.expression() is not null)
            {
                // The column prepared above is discarded here, so position, text and type come
                // from the inner expression's result.
                column = context.bracket_expression().expression().GetColumn(sourceTable, cteData, tables);
                return column;
            }

            // select
            if (context.bracket_expression()?.subquery() is null)
            {
                return column;
            }

            // subselect as column
            IStatement? subselect = context.bracket_expression()?.subquery()?.select_statement()?.GetStatement(null, cteData, tables);
            switch (subselect)
            {
                case Query statement:
                    column.Source.Columns.AddRange(statement.ResultColumns);
                    break;

                case SelectInto stmt:
                    column.Source.Columns.AddRange(stmt.Query.ResultColumns);
                    break;
            }

            return column;
        }
    }
}
