/*
 * Pairs each column assigned in an UPDATE SET clause with the column its value comes from. Both
 * are then resolved against the updated table, the other source tables and the CTEs. A single
 * assignment, col = expr, gives one pair. A multi-column assignment, (a, b) = ..., gives one pair
 * per position, with values taken from a subquery's columns or from a value list.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class SetClause
{
    internal static IEnumerable<UpdateColumn<Column, Column>>? GetUpdatedColumns(
        this Set_clauseContext[] setCtxes,
        Table updatingTable,
        ICollection<Table> tableSources,
        Dictionary<string, Query> cteData)
    {
        // A null array returns null rather than an empty sequence.
        if (setCtxes == null)
        {
            return null;
        }

        var columns = new List<UpdateColumn<Column, Column>>(setCtxes.Length);

        // Set items that are neither single-column nor multi-column assignments add nothing.
        foreach(var setCtx in setCtxes)
        {
            if (setCtx is SingleColumnContext singleColumnCtx)
            {
                columns.AddIfNotNull(singleColumnCtx.GetColumn(tableSources, updatingTable, cteData));
            }
            else if (setCtx is MultipleColumnsContext multipleColumnsCtx)
            {
                columns.AddRangeIfNotNull(multipleColumnsCtx.GetColumns(tableSources, updatingTable, cteData));
            }
        }

        return columns;
    }

    private static UpdateColumn<Column, Column> GetColumn(
        this SingleColumnContext context,
        ICollection<Table>? tableSources,
        Table updatingTable,
        Dictionary<string, Query>? cteData)
    {
        // Null collections are replaced with empty ones so that AssignColumnsReferences always
        // receives non-null inputs.
        tableSources ??= [];
        cteData ??= [];

        // A missing expression or target falls back to Column.Empty, so a pair is still produced.
        var valueColumn = context.a_expr()?.GetValueColumn(tableSources, updatingTable) ?? Column.Empty;
        var targetColumn = context.columnref()?.GetColumn() ?? Column.Empty;

        return (targetColumn, valueColumn)
            .AssignColumnsReferences(tableSources.ToList(), updatingTable, cteData);
    }

    private static IEnumerable<UpdateColumn<Column, Column>> GetColumns(
        this MultipleColumnsContext context,
        ICollection<Table> tableSources,
        Table updatingTable,
        Dictionary<string, Query> cteData)
    {
        // As an iterator, this method parses nothing until the result is enumerated.
        var valueColumns = context.GetValueColumns();
        var targetColumns = context.set_target_list()?.columnref()?.GetColumns()?.ToArray()
            ?? [];

        // Counts must match position by position. For (a, b) = (1, 2, 3), the counts are 2 and 3,
        // so no pairs are produced.
        if (valueColumns.Length != targetColumns.Length)
        {
            yield break;
        }

        // The target at index i is paired with the value at the same index.
        for (var i = 0; i < targetColumns.Length; i++)
        {
            yield return (targetColumns[i], valueColumns[i])
                .AssignColumnsReferences(tableSources.ToList(), updatingTable, cteData);
        }
    }

    private static Column[] GetValueColumns(this MultipleColumnsContext context)
    {
        if (context.a_expr() != null)
        {
            // A single expression is treated as a subquery, and its source's columns supply the
            // values in order.
            return context.a_expr().GetColumn().Source!.Columns!.ToArray();
        }

        var exprs = context.expr_list()?.a_expr() ?? [];

        if (exprs.GetColumns() is { } columns)
        {
            // With a value list, query columns are unwrapped so that each position maps to one
            // value column.
            return columns.UnwrapQueryColumns().ToArray();
        }

        return [];
    }
}
