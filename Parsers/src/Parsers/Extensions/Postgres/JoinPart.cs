/*
 * Converts a parsed join clause into a Join holding the join type, joined source, condition text
 * and column pairs taken from the ON expression.
 */
using Parsers.Domain;

namespace Parsers.Extensions.Postgres;

internal static class JoinPart
{
    private const string DefaultJoinType = "INNER";

    internal static Join GetJoin(this PostgreSQLParser.Join_partContext context)
    {
        // The written join type is kept as full text; INNER is used only when no type keyword
        // appears.
        var type = context.join_type()?.GetFullText() ?? DefaultJoinType;
        var source = context.table_ref()?.GetJoinedTable();

        // A join without a resolvable source gives null, so no partial Join is built.
        if (source is null)
        {
            return null;
        }

        var keyPredicate = context.join_qual()?.GetJoinData();

        // Without a join qualifier the condition text is empty and the column list is null.
        return new(type, source, keyPredicate?.text ?? string.Empty, keyPredicate?.columns);
    }

    private static (string text, List<JoinCondition> columns) GetJoinData(this PostgreSQLParser.Join_qualContext context)
    {
        if (context is null)
        {
            return (null, null);
        }

        string test = context.a_expr()?.GetFullText();
        var conditions = context.a_expr()?.GetJoinConditions();

        return (test, conditions);
    }

    /// <summary>
    /// Converts the ON expression to a Column first, then extracts its join conditions from that
    /// column.
    /// </summary>
    private static List<JoinCondition> GetJoinConditions(this PostgreSQLParser.A_exprContext context)
        => context.GetColumn().GetJoinConditions();
}
