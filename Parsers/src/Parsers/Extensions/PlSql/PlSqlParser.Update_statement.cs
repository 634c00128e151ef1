/*
 * Builds an Update statement from a PL/SQL UPDATE. It resolves the single target table, gathers
 * the FROM sources, converts each SET clause into target/value column pairs and reads any
 * RETURNING clause. Single-column assignments resolve references against the sources and the
 * target. Parenthesized column lists are matched to a subquery's select columns. A null context or
 * an unresolved target makes the whole result null.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

using System.Collections.Generic;
using System.Linq;

namespace Parsers.Extensions.PlSql
{
    internal static class Update
    {
        internal static IStatement GetUpdate(this PlSqlParser.Update_statementContext ctx)
        {
            if (ctx is null) return null;

            var updatingTable = GetUpdatingTable(ctx.general_table_ref());
            // Without a target table the column pairs cannot be resolved, so nothing is returned.
            if (updatingTable is null) return null;

            var tableSources = ctx.from_clause()?.GetFromData(null);

            var columns = ProcessUpdateSetClause(ctx.update_set_clause().column_based_update_set_clause(),
                tableSources?.tableSources, updatingTable);

            var output = ctx.static_returning_clause()?.GetReturn(updatingTable);

            var position = ctx.GetPosition();
            var fullText = ctx.GetFullText();
            return new Domain.Statements.Update(null, new List<Table> { updatingTable }, columns, output, position, fullText);
        }

        private static Table GetUpdatingTable(PlSqlParser.General_table_refContext updatingTableCtx)
        {
            // For an UPDATE on a subquery, the target is the first table of the main select of the
            // first query block found.
            if (updatingTableCtx.dml_table_expression_clause().select_statement() != null)
            {
                var body = updatingTableCtx.GetFirstDescendant<PlSqlParser.Query_blockContext>();
                if (body is null) return null;

                return QueryBlock.GetMainSelect(body)?.Tables.FirstOrDefault();
            }

            var table = updatingTableCtx.dml_table_expression_clause()
                ?.tableview_name()
                ?.GetTable();
            if (table == null) return null;

            table.Alias = updatingTableCtx.table_alias.GetFullText();
            return table;
        }

        private static List<UpdateColumn<Column, Column>> ProcessUpdateSetClause(
            IEnumerable<PlSqlParser.Column_based_update_set_clauseContext> contexts,
            List<Table> tableSources,
            Table updatingTable)
        {
            var columns = new List<UpdateColumn<Column, Column>>();

            // Clauses are handled in written order, so the output pairs follow the SET clause
            // order.
            foreach (var ctx in contexts)
            {
                if (ctx.paren_column_list() is not null)
                    columns.AddRange(ProcessColumnListUpdate(ctx, updatingTable));
                else
                {
                    var update = ProcessSingleSetColumns(ctx, tableSources, updatingTable);
                    columns.Add(update);
                }
            }

            return columns;
        }

        private static UpdateColumn<Column, Column> ProcessSingleSetColumns(this PlSqlParser.Column_based_update_set_clauseContext context, List<Table> tableSources, Table updatingTable)
        {
            var updateColumn = context.column_name().GetColumn();
            var value = context.expression().GetColumn(tableSources, updatingTable);

            return (updateColumn, value).AssignColumnsReferences(tableSources, updatingTable, null);
        }

        private static IEnumerable<UpdateColumn<Column, Column>> ProcessColumnListUpdate(
            PlSqlParser.Column_based_update_set_clauseContext ctx,
            Table updatingTable)
        {
            var columns = ctx.paren_column_list().column_list().column_name().Select(c => c.GetColumn()).ToList();

            var source = ctx.GetFirstDescendant<PlSqlParser.Query_blockContext>()?.GetMainSelect()?.Columns;
            // A subquery with no select columns produces no pairs for this clause instead of
            // failing.
            if (source is null or { Count: 0 }) return Enumerable.Empty<UpdateColumn<Column, Column>>();

            // Target and select columns pair by position, so a count mismatch drops the clause.
            // The exception is a leading star, which takes the star path regardless of count. For
            // example, (a, b) = (SELECT x FROM t) gives nothing, while (a, b) = (SELECT * FROM t)
            // proceeds.
            if (source.Count != columns.Count && !source[0].IsStar)
                return Enumerable.Empty<UpdateColumn<Column, Column>>();

            return source[0].IsStar
                ? columns.AssignStarColumnAsSource(updatingTable, source[0])
                : columns.AssignSubqueryColumnsAsSource(updatingTable, source);
        }
    }
}
