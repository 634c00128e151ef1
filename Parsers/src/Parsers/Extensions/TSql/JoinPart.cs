/*
 * Converts a parsed JOIN with an ON clause into a domain Join holding its type, joined table,
 * condition text and per-predicate join conditions. GetJoin returns null for joins without ON; the
 * joined table may be a named table, a table variable, or a derived table whose subquery is parsed
 * into a Query. Each predicate in the search condition becomes one JoinCondition.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql;

public static class JoinPart
{
    internal static Domain.Join GetJoin(this TSqlParser.Join_partContext context)
    {
        var joinOn = context?.join_on();
        if (joinOn == null)
        {
            return null;
        }

        // A join with no explicit type keyword is recorded as INNER.
        var joinTypeText = joinOn.join_type()?.GetFullText().RemoveWrapping() ?? "INNER";
        var joinedTable = context.GetJoinedTable();
        var conditions = context.GetJoinConditions().ToList();

        return new Domain.Join(joinTypeText, joinedTable, joinOn.search_condition()?.GetFullText(), conditions);
    }

    private static Domain.Table GetJoinedTable(this TSqlParser.Join_partContext ctx)
    {
        var tableSourceItem = ctx.GetFirstDescendant<TSqlParser.Table_source_itemContext>();
        // Derived tables are passed as the excepted type in both searches, keeping names nested
        // inside a subquery from being taken as the joined item's own.
        var aliasContext = ctx.GetFirstDescendantExcept<TSqlParser.As_table_aliasContext, TSqlParser.Derived_tableContext>();
        var tableName = tableSourceItem.GetFirstDescendantExcept<TSqlParser.Full_table_nameContext, TSqlParser.Derived_tableContext>();

        var result = tableName switch
        {
            not null => tableName.GetTable(aliasContext),
            _ when tableSourceItem.LOCAL_ID() != null => new Domain.Table(tableSourceItem.LOCAL_ID().GetText(), string.Empty, string.Empty, string.Empty),
            _ => new DerivedTable(aliasContext?.table_alias()?.GetFullText()?.RemoveWrapping() ?? string.Empty, tableSourceItem.GetDerivedTableSubquery())
        };

        return result;
    }

    private static Query GetDerivedTableSubquery(this TSqlParser.Table_source_itemContext ctx)
    {
        IStatement subQuery = ctx.derived_table()?.subquery()?.FirstOrDefault()?.select_statement()?.GetStatement();

        return subQuery as Query;
    }

    private static IEnumerable<JoinCondition> GetJoinConditions(this TSqlParser.Join_partContext context)
    {
        var predicates = context.join_on().search_condition().GetEveryChild<TSqlParser.PredicateContext>();
        foreach (var predicate in predicates)
        {
            // A regular predicate maps its first and second expressions to columns, with the right
            // side null when there is only one expression; any other predicate kind yields a
            // JoinCondition with both sides null, so every predicate still produces exactly one
            // condition.
            switch (predicate)
            {
                case TSqlParser.Regular_predicateContext regular:
                    var expressions = regular.expression();
                    var left = expressions[0].GetColumn();
                    var right = expressions.Length > 1 ? expressions[1].GetColumn() : null;
                    yield return new JoinCondition(left, right);
                    break;
                default:
                    yield return new JoinCondition(null, null);
                    break;
            }
        }
    }
}
