/*
 * Builds Query and Select domain objects from PostgreSQL select parse nodes. GetQuery parses the
 * leading simple select, then each set operation through GetUnionData, which calls GetSelect for
 * every operand. It then packs all selects, the operator types and the CTE map into a Query.
 * GetSelect gathers the raw columns, tables, derived tables and joins through GetSelectData, then
 * binds each column to a derived table, a used CTE or a plain table. The second GetSelect overload
 * serves EXISTS subqueries and adds the outer query's tables to the candidates.
 * ThrowIfAboveCallStackCap guards the recursion through nested selects.
 */
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Internal;
using Parsers.Domain.Statements;
using Parsers.Helpers;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class SelectClause
{
    internal static Query GetQuery(
        this Select_clauseContext context,
        Dictionary<string, Query>? cteData = null)
    {
        context.ThrowIfAboveCallStackCap();
        if (context == null)
        {
            return Query.Empty;
        }

        // The leading simple select is parsed first, and its columns become the query's result
        // columns.
        var select = context.simple_select().GetSelect(cteData);
        var columns = select.Columns.IntoResultColumns();
        var union = context.GetUnionData(cteData);

        // Union operands are attached to the result columns before the query is packed.
        columns.AssignUnionColumns(union.Selects);

        // The leading select sits at index 0, followed by the union operands in source order. The
        // capacity is sized to hold exactly these.
        var subQueries = new List<Select>(union.Selects.Count + 1) { select, };
        subQueries.AddRange(union.Selects);

        // With no CTE map passed in, the query gets an empty one rather than null.
        return new Query(
            columns,
            union.Types,
            subQueries,
            ctes: cteData ?? [],
            context.GetFullText(),
            context.GetPosition());
    }

    internal static Select GetSelect(
        this Simple_selectContext ctx,
        Dictionary<string, Query>? ctes = null)
    {
        ctx.ThrowIfAboveCallStackCap();
        if (ctx == null)
        {
            return Select.Empty;
        }

        var data = ctx.GetSelectData(ctes);
        // The columns and tables parsed in this select are used to narrow the CTE map down to the
        // CTEs it uses.
        var tablesWithoutCtes = ctes
            // as CTE appears in columns as table instead of CTE
            ?.GetOnlyUsedCTEs(data.Tables, data.Columns)?
            .ToList() ?? [];

        // Derived tables are assigned before CTEs, and both before the plain tables on the
        // following lines.
        var columns = data.Columns
            .AssignDerivedTables(data.DerivedTables)
            .AssignCTE(tablesWithoutCtes);

        // prevents not up-to-date CTEs with old schema
        var tablesDefinedInQuery = data.Tables.GetTablesWithoutCTEs(ctes);

        // Plain tables are applied after derived tables and CTEs.
        columns.AssignTables(tablesDefinedInQuery);

        // Joins are parsed again from the FROM clause here, separately from the joins stored in
        // the select data.
        var joins = ctx.from_clause()
            ?.from_list()
            ?.table_ref()
            ?.GetJoins()
            ?.ToList();

        // Each join source is matched against both the plain tables and the derived tables of this
        // select.
        joins?.AssignTablesToSources(data.Tables, data.DerivedTables);

        return Select.New(
            data.Columns,
            tablesDefinedInQuery,
            joins,
            ctx.GetFullText(),
            ctx.GetPosition());
    }

    /// <summary>
    /// Select used in WHERE EXISTS; needs tables defined in subquery and tables defined outside subquery
    /// </summary>
    internal static Select GetSelect(this Simple_selectContext ctx, List<Table>? tablesOuterContext)
    {
        if (ctx == null)
        {
            return Select.Empty;
        }

        var data = ctx.GetSelectData();

        if (data == null)
        {
            return null!;
        }

        // Appending the outer query's tables lets columns that refer to the enclosing query be
        // bound here too.
        data.Tables.AddRangeIfNotNull(tablesOuterContext);

        // This overload takes no CTE map, so columns are bound only to derived tables and then to
        // plain tables.
        data.Columns.AssignDerivedTables(data.DerivedTables).AssignTables(data.Tables);
        var joins = ctx.from_clause()
            ?.from_list()
            ?.table_ref()
            ?.GetJoins()
            ?.ToList();

        joins?.AssignTablesToSources(data.Tables, data.DerivedTables);

        return Select.New(data.Columns, data.Tables, joins, ctx.GetFullText(), ctx.GetPosition());
    }

    /// <summary>
    /// Collects the unresolved pieces of one simple select. Without a FROM clause, the tables,
    /// derived tables and joins are all null.
    /// </summary>
    private static SelectData? GetSelectData(
        this Simple_selectContext context,
        Dictionary<string, Query>? ctes = null)
    {
        if (context == null)
        {
            return null!;
        }

        var columns = context.GetColumns().ToList();
        var tables = context.from_clause()
            ?.GetTables()
            ?.ToList();
        var derivedTablesQueries = context.from_clause()
            ?.GetDerivedTables(ctes);
        var joins = context.from_clause()
            ?.from_list()
            ?.table_ref()
            ?.GetJoins();

        return new SelectData(
            columns,
            tables,
            DerivedTable.ToList(derivedTablesQueries),
            joins?.ToList());
    }

    /// <summary>
    /// This is an iterator, so the call-stack check and the parsing run only when the result is
    /// enumerated, not when the method is called.
    /// </summary>
    internal static IEnumerable<Column> GetColumns(this Simple_selectContext context)
    {
        context.ThrowIfAboveCallStackCap();

        var targetList = context?.target_list()?.target_el();

        // Both a null and an empty target list yield no columns.
        if (targetList is not { Length: > 0, })
        {
            yield break;
        }

        // The counter is the 1-based position in the target list. In SELECT a, 1 + 2, an unnamed
        // second target becomes column_2.
        var i = 1;
        foreach(var target in targetList)
        {
            var column = target.GetColumn();

            if (string.IsNullOrEmpty(column.Name))
            {
                column.Name = $"column_{i}";
            }

            yield return column;
            i++;
        }
    }

    /// <summary>
    /// Returns parallel collections: types[i] is the operator text of the i-th set operation, and
    /// selects[i] is its operand.
    /// </summary>
    private static (string[] Types, List<Select> Selects) GetUnionData(this Select_clauseContext context, Dictionary<string, Query>? ctes)
    {
        context.ThrowIfAboveCallStackCap();

        if (context == null)
        {
            return ([], []);
        }

        var unionClause = context.set_operations();
        var setUnionContext = unionClause?.set_operation();

        if (unionClause == null || setUnionContext == null)
        {
            return ([], []);
        }

        var types = new string[setUnionContext.Length];
        var selects = new List<Select>(setUnionContext.Length);

        for (int i = 0; i < setUnionContext.Length; i++)
        {
            var operation = setUnionContext[i];
            // GetText joins the token texts without whitespace. The type stays null when the
            // operation has no operator node.
            var type = operation.set_operator_with_all_or_distinct()?.GetText()?.RemoveWrapping();
            var select = operation.simple_select().GetSelect(ctes);

            types[i] = type;
            selects.Add(select);
        }

        return (types, selects);
    }
}
