/*
 * Builds a Join from a MySQL join clause, keeping the join type text, the ON condition text and
 * the parsed conditions. The joined table is either an atom table or a derived table from a
 * subquery.
 */
using Parsers.Domain;

namespace Parsers.Extensions.MySql
{
    internal static class JoinPart
    {
        internal static Join GetJoin(this MySqlParser.JoinPartContext context)
        {
            // With no join type, the STRAIGHT token text is tried and then INNER, so a bare JOIN
            // is recorded as INNER.
            var joinType = context.joinType()?.GetFullText() ?? context.straight?.Text ?? "INNER";
            var onCond = context.expression()?.GetFullText() ?? string.Empty;
            var joinTable = context.tableSourceItem()?.GetJoinTable();
            // A join whose table item yields nothing produces no Join.
            if (joinTable == null) return null;

            var conditions = context.expression()?.GetJoinConditions();
            return new Join(joinType, joinTable, onCond, conditions);
        }

        private static Table GetJoinTable(this MySqlParser.TableSourceItemContext context)
        {
            // The atom table wins; otherwise the subquery tuple, or the default tuple when there
            // is no subquery item, goes to DerivedTable.FromTuple.
            return context.atomTableItem()?.GetTable() ?? DerivedTable.FromTuple(context.subqueryTableItem()?.GetDerivedTable(null) ?? default);
        }
    }
}
