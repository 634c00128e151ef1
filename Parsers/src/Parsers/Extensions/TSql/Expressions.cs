/*
 * Builds one expression Column for a list of expressions. Each element is resolved into a child
 * column, and the list's own text and position are kept as the definition.
 */
using System.Collections.Generic;
using Parsers.Domain.Statements;
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class Expressions
{
    internal static Column GetColumn(
        this TSqlParser.ExpressionsContext? ctx,
        Table? sourceTable = null,
        Dictionary<string, Query>? cteData = null,
        List<Table>? tables = null)
    {
        var expressions = ctx?.expression();
        // A null node or missing expression list gives a default Column rather than an expression
        // column with no children.
        if (expressions is null)
        {
            return new();
        }

        var columns = new List<Column>(expressions.Length);

        foreach (var context in expressions)
        {
            var column = context.GetColumn(sourceTable, cteData, tables);
            columns.AddIfNotNull(column);
        }

        return Column.NewExpression(
            alias: null,
            def: ctx.GetFullText(),
            ctx.GetPosition(),
            columns
        );
    }
}
