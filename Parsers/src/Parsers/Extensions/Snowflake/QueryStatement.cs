/*
 * Builds a Query from a Snowflake query statement. It collects the statement's own WITH CTEs,
 * merges them with the CTEs passed down from enclosing queries, and parses the main select and
 * every set-operator part with that merged data. The result lists the main select first, followed
 * by the union selects. ShouldNotBeInterpretedInListener marks query nodes that their enclosing
 * node already parses.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.Snowflake;

internal static class QueryStatement
{
    internal static Query GetQuery(this SnowflakeParser.Query_statementContext? context,
        Dictionary<string, Query>? cteDataDefinedEarlier = null)
    {
        if (context is null)
        {
            return Query.Empty;
        }

        // Nested queries re-enter here through selects, subqueries and set operators, so depth is
        // checked on each call.
        context.ThrowIfAboveCallStackCap();
        var cteData = context.with_expression()?.common_table_expression()?.GetCteData();
        cteData = cteData.MergeWith(cteDataDefinedEarlier);

        var select = context.select_statement()?.GetSelect(cteData);
        if (select is null)
        {
            return Query.Empty;
        }

        // Result columns start from the main select alone, and the union selects are then matched
        // into them by AssignUnionColumns.
        var resultColumns = select.Columns.IntoResultColumns();
        // Missing set operators count as an empty chain.
        var (unionDefinitions, unionSelects) = (context.set_operators() ?? [])
            .GetUnionDataCollection(cteData);

        resultColumns.AssignUnionColumns(unionSelects);

        var selects = new List<Select>(unionSelects.Count + 1)
        {
            select
        };
        selects.AddRange(unionSelects);

        return new Query(resultColumns, unionDefinitions.ToArray(), selects, cteData, context.GetFullText(),
            context.GetPosition());
    }

    /// <summary>
    /// True inside any DDL ancestor, or directly under a subquery, CTE or set-operator node.
    /// Subquery and set-operator children are already parsed through GetQuery from their parent.
    /// </summary>
    internal static bool ShouldNotBeInterpretedInListener(
        this SnowflakeParser.Query_statementContext ctx)
    {
        var isInDdlContext = ctx.TryGetParentOfType<SnowflakeParser.Ddl_commandContext>(out _);
        var isInSubquery = ctx.Parent is SnowflakeParser.SubqueryContext;
        var isInCte = ctx.Parent is SnowflakeParser.Common_table_expressionContext;
        var isUnionPart = ctx.Parent is SnowflakeParser.Set_operatorsContext;

        return isInDdlContext || isInSubquery || isInCte || isUnionPart;
    }
}
