/*
 * Converts expression nodes into Columns. An expression that contains a nested select becomes a
 * query column, whose Select is built from a query block using CTE data and the visible tables.
 * Other expressions are decided by an atom descendant when one is found. Without such an atom,
 * they become expression columns whose sources are their child atoms' columns.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

internal static class Expression
{
    /// <summary>
    /// Wraps the single source table in a list for the overload below.
    /// </summary>
    internal static Column GetColumn(this PlSqlParser.ExpressionContext context, Table sourceTable, Table? updatingTable = null)
        => context.GetColumn([sourceTable], updatingTable);

    internal static Column GetColumn(
        this PlSqlParser.ExpressionContext context,
        List<Table> tableSources,
        Table? updatingTable)
    {
        // Without a nested select the tables are not used, and the column is built with no source.
        if (!context.TryGetSubqueryContext(out var subqueryContext))
        {
            return context.GetColumn(null);
        }

        List<Table>? allTableSources = null;

        // The updating table goes first; updating table U and sources [A, B] give [U, A, B].
        if (updatingTable != null)
        {
            allTableSources = [updatingTable];
            allTableSources.AddRangeIfNotNull(tableSources);
        }
        else
        {
            allTableSources = [];
            allTableSources.AddRangeIfNotNull(tableSources);
        }

        // CTE data from the WITH clause, or null when there is none.
        var cteColumns = subqueryContext!.subquery_factoring_clause()?.factoring_element()?.GetCteData();

        var queryBlockContext = subqueryContext.GetFirstDescendantExcept<PlSqlParser.Query_blockContext, PlSqlParser.Subquery_factoring_clauseContext>();

        // With no query block found, Select.Empty supplies the query column's columns.
        var select = queryBlockContext?.GetSelect(cteColumns, allTableSources) ?? Select.Empty;

        return Column.NewQuery(string.Empty, context.GetPosition(), context.GetFullText(), select.Columns);
    }

    /// <summary>
    /// An atom descendant found through GetFirstDescendantExcept decides the column alone;
    /// otherwise the whole expression becomes an expression column.
    /// </summary>
    internal static Column GetColumn(this PlSqlParser.ExpressionContext context, Table? source = null)
        => context.GetFirstDescendantExcept<PlSqlParser.AtomContext, PlSqlParser.ConcatenationContext>() is { } atomContext
            ? atomContext.GetColumn(source)
            : context.GetExpressionColumn(source);

    private static Column GetExpressionColumn(this PlSqlParser.ExpressionContext context, Table? source = null)
    {
        // A null result becomes an empty list, which gives an expression column with no source
        // columns.
        var atomContexts = context.GetEveryChildExcept<PlSqlParser.AtomContext, PlSqlParser.AtomContext>() ?? [];

        var columnSources = new List<Column>(atomContexts.Count);

        foreach (var atomContext in atomContexts)
        {
            // Each atom's column is built without a source table.
            columnSources.AddIfNotNull(atomContext.GetColumn());
        }

        var expressionColumn = Column.NewExpression(string.Empty, context.GetFullText(), context.GetPosition());

        expressionColumn.Source.Columns.AddRangeIfNotNull(columnSources);

        return expressionColumn;
    }

    /// <summary>
    /// Yields lazily; a null array yields nothing.
    /// </summary>
    internal static IEnumerable<Column> GetColumns(this PlSqlParser.ExpressionContext[]? contexts)
    {
        if (contexts is null)
        {
            yield break;
        }

        foreach (var expression in contexts)
        {
            yield return expression.GetColumn();
        }
    }

    private static bool TryGetSubqueryContext(
        this PlSqlParser.ExpressionContext context,
        out PlSqlParser.Select_only_statementContext? selectContext)
    {
        selectContext = context.GetFirstDescendant<PlSqlParser.Select_only_statementContext>();

        return selectContext != null;
    }
}
