/*
 * Builds the domain Merge statement from a PL/SQL MERGE parse node. GetMerge first resolves the
 * target table with its alias. It then resolves the USING source, which is either a plain table or
 * a subquery wrapped as a derived table. Finally each match clause becomes a statement resolved
 * against the target and the source's tables. If the target or the source cannot be built, the
 * whole result is null.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql
{
    internal static class MergeStatement
    {
        internal static Merge? GetMerge(this PlSqlParser.Merge_statementContext ctx)
        {
            if (ctx is null)
                return null;

            // The alias is unwrapped; a missing alias is passed on as an empty string when the
            // target table is resolved.
            var targetTableAlias = ctx.table_alias?.GetFullText()?.RemoveWrapping();
            var targetTable = ctx.target.GetTable(targetTableAlias ?? string.Empty);
            var source = GetMergeSource(ctx);
            if (targetTable == null || source == null)
                return null;

            var matchStatements = GetMatchStatements(ctx, targetTable, source.TableRefs);

            return new Merge(targetTable, source, matchStatements.ToList(), null, ctx.GetPosition(), ctx.GetFullText());
        }

        private static Source? GetMergeSource(PlSqlParser.Merge_statementContext ctx)
        {
            var subQuery = ctx.source;
            // The source alias comes from the selected table view's alias and is empty when that
            // alias is absent.
            var alias = ctx.selected_tableview()?.table_alias?.GetFullText()?.RemoveWrapping() ?? string.Empty;
            if (subQuery.tableview_name() is not null)
                return Source.WithTable(subQuery.tableview_name().GetTable(alias));

            var subquery = subQuery.select_statement().GetStatement() as Query;
            if (subquery == null)
                return null;

            // Every table inside the subquery receives the same alias that is given to the derived
            // table.
            foreach (var tableRef in subquery.Tables)
                tableRef.Alias = alias;

            return Source.WithSubquery(new DerivedTable(alias, subquery));
        }

        private static IEnumerable<IStatement> GetMatchStatements(PlSqlParser.Merge_statementContext ctx, Table target,
            IList<Table> sourceTables)
        {
            // A merge with no match clauses yields an empty sequence; the sequence is lazy and is
            // materialised by ToList in GetMerge.
            if (ctx.merge_match_clause() is null)
                yield break;

            foreach (var column in ctx.merge_match_clause())
                yield return column.GetStatement(target, sourceTables);
        }
    }
}
