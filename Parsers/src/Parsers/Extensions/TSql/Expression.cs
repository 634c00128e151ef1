/*
 * Dispatches an expression node by its concrete type to the column builder for that kind of
 * expression, producing a Column that describes it. The source table, CTE map and table list reach
 * only the bracket, list and function branches. Output columns get only the source table, and the
 * other branches get none. An unmatched expression becomes a Column named by its unwrapped full
 * text.
 */
using System.Collections.Generic;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql;

internal static class Expression
{
    /// <summary>
    /// All context arguments default to null, so callers without CTE or table context can pass only
    /// the node; the ExpressionsContext branch comes back here for each element via
    /// Expressions.GetColumn.
    /// </summary>
    internal static Column GetColumn(
        this TSqlParser.ExpressionContext context,
        Table? sourceTable = null,
        Dictionary<string, Query>? cteData = null,
        List<Table>? tables = null) =>
        context switch
        {
            TSqlParser.Bracket_exprContext bracketContext => bracketContext.GetColumn(sourceTable, cteData, tables),
            TSqlParser.CaseContext caseContext => caseContext.case_expression().GetColumn(),
            TSqlParser.Colum_nameContext columNameContext => columNameContext.full_column_name()
                                                                             .GetColumn(),
            TSqlParser.ExpressionsContext columnsContext => columnsContext.GetColumn(sourceTable, cteData, tables),
            TSqlParser.FunctionContext functionContext => functionContext.function_call()
                                                                    .GetColumn(sourceTable, cteData, tables),
            TSqlParser.Output_exprContext outputExprContext => outputExprContext.output_column()
                                                              .GetColumn(sourceTable),
            TSqlParser.PrimitiveContext primitiveContext => primitiveContext.primitive_expression()
                                                                           .GetColumn(),
            TSqlParser.SequenceContext sequenceContext => sequenceContext.next_value()
                                                                        .GetColumn(),
            TSqlParser.Date_or_time_exprContext dateOrTimeContext => dateOrTimeContext.date_or_time()
                .GetColumn(),
            _ => new Column { Name =  context.GetFullText()
                                        .RemoveWrapping() },
        };
}
