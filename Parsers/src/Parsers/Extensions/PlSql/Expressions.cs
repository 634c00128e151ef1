/*
 * Builds InsertedValues from the expressions of an INSERT. In multi-row mode each expression
 * becomes one row, whose columns come from its child expressions; otherwise all the expressions
 * form a single row. A null array gives an empty InsertedValues.
 */
using Parsers.Domain;
using System.Collections.Generic;
using System.Linq;

namespace Parsers.Extensions.PlSql;

internal static class Expressions
{
    internal static InsertedValues<Column> GetInsertedValues(this PlSqlParser.ExpressionContext[]? contexts, bool multipleValueRows)
    {
        if (contexts == null)
        {
            return new InsertedValues<Column>();
        }

        return multipleValueRows
            ? contexts.GetInsertedValuesFromMultipleRows()
            : contexts.GetInsertedValuesFromSingleRow();
    }

    private static InsertedValues<Column> GetInsertedValuesFromMultipleRows(this PlSqlParser.ExpressionContext[] contexts)
    {
        var insertedValueRows = new List<IReadOnlyList<Column>>(contexts.Length);

        foreach (var expressionContext in contexts)
        {
            // Two contexts, each with two child expressions, give two rows of two columns.
            var columns = expressionContext.GetEveryChildExcept<PlSqlParser.ExpressionContext, PlSqlParser.ExpressionContext>()
                .Select(static c => c.GetColumn())
                .ToList();

            insertedValueRows.Add(columns);
        }

        return new InsertedValues<Column>(insertedValueRows);
    }

    private static InsertedValues<Column> GetInsertedValuesFromSingleRow(this PlSqlParser.ExpressionContext[] contexts)
    {
        var insertedValues = new List<Column>(contexts.Length);

        foreach (var ctx in contexts)
        {
            insertedValues.Add(ctx.GetColumn());
        }

        // The single row is wrapped in a one-element array, so it has the same shape as the
        // multi-row result.
        return new InsertedValues<Column>(new[] { insertedValues });
    }
}
