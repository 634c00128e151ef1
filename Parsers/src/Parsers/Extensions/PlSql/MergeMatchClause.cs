/*
 * Turns the WHEN MATCHED and WHEN NOT MATCHED branches of a MERGE into domain statements. The
 * public GetStatement picks a handler by the concrete context subtype. An insert branch becomes an
 * InsertIntoValues, an update branch becomes an Update of the target table, and any other subtype
 * becomes an UnknownStatement. Both handlers receive the merge's target table and source tables,
 * so column references inside the branch can be resolved against them. When a required part of the
 * branch is absent, the handler returns UnknownStatement.
 */
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql
{
    internal static class MergeMatchClause
    {
        internal static IStatement GetStatement(this PlSqlParser.Merge_match_clauseContext ctx,
            Table targetTable, IList<Table> sourceTables)
        {
            return ctx switch
            {
                PlSqlParser.Merge_insertContext mi => mi.GetStatement(targetTable, sourceTables),
                PlSqlParser.Merge_updateContext mu => mu.GetStatement(targetTable, sourceTables),
                _ => new UnknownStatement(ctx)
            };
        }

        private static IStatement GetStatement(this PlSqlParser.Merge_insertContext ctx,
            Table targetTable, IList<Table> sourceTables)
        {
            // An explicit parenthesised column list is required; an insert branch without one
            // returns UnknownStatement.
            var selectedColumns = ctx.merge_insert_clause()?.paren_column_list()?.column_list()?.GetColumns()?.ToList();
            if (selectedColumns == null)
                return new UnknownStatement(ctx);

            // The null-conditional chain makes values null when the insert clause or its VALUES
            // clause is absent.
            var values = ctx.merge_insert_clause()?.values_clause()?.expressions()
                .expression()
                .GetInsertedValues(false)
                .ToList();
            if (values == null)
                return new UnknownStatement(ctx);
            var insertedValues = new InsertedValues<Column>(values);

            // ToList makes a new list, so adding the target does not change the caller's source
            // list; each inserted value is then resolved against the source tables plus the
            // target.
            var tables = sourceTables.ToList();
            tables.Add(targetTable);
            foreach (var val in values)
                val.AssignTables(tables);

            return new InsertIntoValues(targetTable, selectedColumns, insertedValues, null, ctx.GetPosition(),
                ctx.GetFullText());
        }

        private static IStatement GetStatement(this PlSqlParser.Merge_updateContext ctx,
            Table targetTable, IList<Table> sourceTables)
        {
            // An update branch whose SET list is missing or produces no columns returns
            // UnknownStatement.
            var columns = ctx.merge_update_clause()?.merge_element()?
                .GetUpdateColumns(targetTable, sourceTables.ToList())?.ToList();
            if (columns == null || columns.Count == 0)
                return new UnknownStatement(ctx);

            // The Update has the target table as its only table and passes null for the other
            // optional parts.
            return new Domain.Statements.Update(null, [targetTable], columns, null, ctx.GetPosition(), ctx.GetFullText());
        }

        /// <summary>
        /// Lazily pairs each SET element's column with its value expression read as a Column, and
        /// resolves both through AssignColumnsReferences against the source tables and the target.
        /// A null array yields nothing.
        /// </summary>
        private static IEnumerable<UpdateColumn<Column, Column>> GetUpdateColumns(
            this PlSqlParser.Merge_elementContext[] ctxs,
            Table targetTable, List<Table> sourceTables)
        {
            if (ctxs == null) yield break;

            foreach (var mergeElement in ctxs)
            {
                var column = mergeElement.column_name().GetColumn();
                var value = mergeElement.expression().GetColumn();
                yield return (column, value).AssignColumnsReferences(
                    sourceTables, targetTable, null);
            }
        }
    }
}
