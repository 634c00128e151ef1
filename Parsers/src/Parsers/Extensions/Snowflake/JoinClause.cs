/*
 * Turns a Snowflake JOIN clause into a Join holding the join keyword, the joined table, the full
 * ON text and a list of join conditions. Each search condition's one or two column elements are
 * wrapped in an expression column, and that Column's GetJoinConditions derives the conditions.
 * With exactly one search condition, its expression is used directly. Otherwise the per-condition
 * expressions become sub-columns of one outer expression over the whole ON text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Helpers;

namespace Parsers.Extensions.Snowflake
{
    internal static class JoinClause
    {
        internal static Join GetJoin(this SnowflakeParser.Join_clauseContext context)
        {
            // A join written without a type is recorded as INNER.
            var keyword = context.join_type()?.GetFullText() ?? "INNER";
            var table = context.join_object()?.GetJoinedTable();

            // Without a resolvable joined table the join is dropped and null is returned, so
            // callers have to skip null entries.
            if (table is null)
            {
                return null;
            }

            // The conditions are unpacked before extraction. If any step is null, onCondition
            // stays null and is passed to Join unchanged.
            var onCondition = context.join_search_conditions()?
                .UnpackRecursion()?
                .GetJoinConditions()?
                .ToList();

            return new Join(
                type: keyword,
                joinedTable: table,
                fullCondition: context.join_search_conditions()?.GetFullText() ?? string.Empty,
                joinConditions: onCondition);
        }

        /// <summary>
        /// The alias-named table is used only when GetTable yields null; with no alias either, the
        /// result is null.
        /// </summary>
        private static Table GetJoinedTable(this SnowflakeParser.Join_objectContext context)
        {
            var table = context.object_ref()?.GetTable();
            if (table is not null)
            {
                return table;
            }

            var aliasName = context.object_ref()?.as_alias()?.alias()?.GetFullText()?.RemoveWrapping();
            if (!string.IsNullOrEmpty(aliasName))
            {
                return Table.New(aliasName);
            }

            return null;
        }

        private static IEnumerable<JoinCondition> GetJoinConditions(this SnowflakeParser.Join_search_conditionsContext context)
        {
            var joinConditionsContexts = context.join_search_condition() ?? Array.Empty<SnowflakeParser.Join_search_conditionContext>();
            var position = context.GetPosition();
            var sql = context.GetFullText();

            Column column;
            // With exactly one condition, a missing column element ends the call with an empty
            // sequence.
            if (joinConditionsContexts.Length == 1)
            {
                column = joinConditionsContexts
                    .FirstOrDefault()?
                    .GetJoinColumn();

                if (column is null)
                {
                    return Enumerable.Empty<JoinCondition>();
                }

                return column.GetJoinConditions();
            }

            // With several conditions (or none), null results are skipped. For example, three
            // conditions where one has no column element give an outer expression with two
            // sub-columns.
            var expressionFields = new List<Column>();
            foreach (var conditionContext in joinConditionsContexts)
            {
                var field = conditionContext.GetJoinColumn();
                expressionFields.AddIfNotNull(field);
            }

            column = Column.NewExpression(
                alias: null,
                def: sql,
                position: position,
                subColumns: expressionFields);

            return column.GetJoinConditions();
        }

        /// <summary>
        /// Uses at most the first two column elements, such as the two sides of a = b. A condition
        /// with none gives null, and one with a single side gives an expression with one
        /// sub-column.
        /// </summary>
        private static Column GetJoinColumn(this SnowflakeParser.Join_search_conditionContext context)
        {
            var firstColumnElem = context?
                .column_elem()?
                .FirstOrDefault()?
                .GetColumn();

            if (firstColumnElem is null)
            {
                return null;
            }

            var secondColumnElem = context?
                .column_elem()?
                .ElementAtOrDefault(1)?
                .GetColumn();

            var columns = new List<Column>(2) { firstColumnElem };
            columns.AddIfNotNull(secondColumnElem);

            return Column.NewExpression(
                alias: null,
                def: context.GetFullText() ?? string.Empty,
                position: context?.GetPosition(),
                subColumns: columns);
        }
    }
}
