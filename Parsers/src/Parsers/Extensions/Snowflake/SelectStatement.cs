/*
 * Builds a Select from a Snowflake select statement. It reads derived tables, output columns and
 * named tables from the FROM clause. Columns are then linked to derived tables, to the CTEs the
 * select actually uses, and to the remaining real tables. Joins are then resolved against those
 * tables and the derived tables. CTE usage is measured on the table list before CTE names are
 * removed from it, so the steps must stay in this order.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.Snowflake;

internal static class SelectStatement
{
    internal static Select GetSelect(this SnowflakeParser.Select_statementContext? context,
        Dictionary<string, Query>? cteData = null)
    {
        if (context is null)
        {
            return Select.Empty;
        }

        context.ThrowIfAboveCallStackCap();

        var derivedTables = context.from_clause()?.table_sources()?.GetDerivedTables(cteData);
        // Materialised so the lazy GetColumns runs only once and the same list can be reused
        // below.
        var columns = context.GetColumns()?.ToList();

        var tables = context.from_clause()?
            .table_sources()?
            .GetTables()
            .ToList();

        var assignedColumns = columns!.AssignDerivedTables(derivedTables!);

        // Stays null when no CTE data was passed in.
        var listOfCTEUsedInSelect = cteData?.GetOnlyUsedCTEs(tables!, columns!)?.ToList();

        var columnsWithAssignedCTE = assignedColumns.AssignCTE(listOfCTEUsedInSelect);
        // From here tables holds only real tables, so AssignTables and the joins don't treat CTE
        // names as tables.
        tables = tables.GetTablesWithoutCTEs(cteData);

        columnsWithAssignedCTE.AssignTables(tables!);
        var joins = context
            .from_clause()?
            .table_sources()?
            .GetJoins()?.ToList();

        joins?.AssignTablesToSources(tables, DerivedTable.ToList(derivedTables!));

        return Select.New(columns!, tables, joins, context.GetFullText(), context.GetPosition());
    }

    /// <summary>
    /// Each element becomes a column from its expression, else its function, else its column
    /// element, and its Alias and Def are overwritten from the element. Columns with neither name
    /// nor alias get generated names: if only the first and third elements lack both, they become
    /// column_1 and column_2.
    /// </summary>
    private static IEnumerable<Column> GetColumns(this SnowflakeParser.Select_statementContext? context)
    {
        if (context is null)
        {
            yield break;
        }

        // Only the first select list found in the subtree is read.
        var selectListElems = context
            .GetFirstDescendant<SnowflakeParser.Select_listContext>()
            .select_list_elem();

        if (selectListElems is null || selectListElems.Length == 0)
        {
            yield break;
        }

        var counter = 1;

        foreach (var item in selectListElems)
        {
            var ex = item.expr();
            var fun = item.functions();

            var column = ex is not null ? ex.GetColumn()
                : fun is not null ? fun.GetColumn()
                : item.column_elem().GetColumn();

            column.Alias = item.as_alias()?.alias()?.GetText().RemoveWrapping() ?? string.Empty;
            column.Def = item.GetFullText();

            if (string.IsNullOrEmpty(column.Name) && string.IsNullOrEmpty(column.Alias))
            {
                column.Name = $"column_{counter++}";
            }

            yield return column;
        }
    }
}
