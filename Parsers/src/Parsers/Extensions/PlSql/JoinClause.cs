/*
 * Turns the join clauses of a FROM clause into Join objects that hold the join type, the joined
 * table and the conditions. The ON condition is kept both as text and as a list of JoinConditions
 * gathered by walking the parse tree down to each relational comparison. A missing join type
 * defaults to INNER. GetJoins is lazy, so nothing is parsed until the sequence is enumerated.
 */
using Parsers.Domain;
using Parsers.Helpers;

namespace Parsers.Extensions.PlSql;

internal static class JoinClause
{
    internal static IEnumerable<Join> GetJoins(this IList<PlSqlParser.Join_clauseContext>? contexts)
    {
        if (contexts is null)
        {
            yield break;
        }

        foreach (var ctx in contexts)
        {
            yield return ctx.GetJoin();
        }
    }

    private static Join GetJoin(this PlSqlParser.Join_clauseContext ctx)
    {
        var joinType = ctx.join_type()?.GetFullText()?.RemoveWrapping();
        joinType ??= "INNER";
        var joinedTable = ctx.table_ref_aux().GetProperTable();
        // Only the first ON part is read, and its full text is stored as the condition type.
        var joinConditionType = ctx.join_on_part()?.FirstOrDefault()?.condition()?.GetFullText()?.RemoveWrapping();
        var joinConditionCtx = ctx.join_on_part()?.FirstOrDefault()?.condition();
        var joinCondition = joinConditionCtx.GetJoinConditions();
        return new Join(joinType, joinedTable, joinConditionType, joinCondition);
    }

    private static List<JoinCondition> GetJoinConditions(this PlSqlParser.ConditionContext? ctx)
    {
        if (ctx is null)
        {
            return new List<JoinCondition>(0);
        }

        var logicalExpressionCtx = ctx.GetFirstDescendant<PlSqlParser.Logical_expressionContext>();
        // A bare atom with no logical expression, as in ON t.flag, gives a single one-column
        // condition.
        if (ctx.expression().atom() is not null && logicalExpressionCtx is null)
        {
            var column = ctx.expression().atom().GetColumn();
            return [new JoinCondition(column)];
        }

        var conditions = new List<JoinCondition>();
        // Otherwise the relational comparisons under the first logical expression are collected
        // depth-first, in source order.
        logicalExpressionCtx.ExtractConditions(conditions);
        return conditions;
    }

    private static void ExtractConditions(this Antlr4.Runtime.ParserRuleContext? ctx,
        List<JoinCondition> conditions)
    {
        ctx.ThrowIfAboveCallStackCap();
        if (ctx is null)
        {
            return;
        }

        // Recursion stops at a relational expression, so comparisons nested inside it are not
        // visited separately.
        if (ctx is PlSqlParser.Relational_expressionContext relationalCtx)
        {
            conditions.Add(relationalCtx.GetJoinCondition());
            return;
        }

        // Terminal tokens are skipped; only rule nodes are descended into.
        foreach (var child in ctx.children)
        {
            if (child is Antlr4.Runtime.ParserRuleContext childCtx)
            {
                childCtx.ExtractConditions(conditions);
            }
        }
    }

    private static JoinCondition? GetJoinCondition(this PlSqlParser.Relational_expressionContext ctx)
    {
        var atoms = ctx.GetEveryChild<PlSqlParser.AtomContext>();
        // One atom gives a single-column condition, and two give a pair, so ON a.id = b.id yields
        // a.id and b.id. Any other count gives null.
        return atoms.Count switch
        {
            1 => new JoinCondition(atoms[0].GetColumn()),
            2 => new JoinCondition(atoms[0].GetColumn(), atoms[1].GetColumn()),
            _ => null
        };
    }
}
