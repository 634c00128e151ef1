/*
 * Maps a MySQL predicate parse tree to a Column, recursing through nested predicates and
 * expression atoms. When exactly one column results, that column is returned as is. Otherwise a
 * fresh column keeps the predicate's full text as Def and lists the contributing columns in its
 * Source, along with table references for subqueries. Recursion depth follows the nesting of the
 * input, which is why a call-stack cap is checked on entry.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.MySql
{
    internal static class PredicateExtensions
    {
        internal static Column GetColumn(this MySqlParser.PredicateContext context)
        {
			// Checked before the null test on each entry, since nested predicates re-enter this
			// method through the GetColumns helpers.
			CallStackHelper.ThrowIfAboveCallStackCap(context);
            var column = new Column();
            if (context == null) return column;

            column.Def = context.GetFullText();

            // Predicate kinds not matched below return the fresh column with only Def set.
            switch (context)
            {
                case MySqlParser.SinglePredUsedContext ctx:
                    var lColumns = ctx.GetColumns();

                    // With a single column, the wrapper and its Def are dropped. For example, a
                    // predicate with no expression list and a non-null predicate column gives
                    // exactly one.
                    if (lColumns.Count == 1)
                    {
                        column = lColumns.ElementAt(0);
                    }
                    else
                    {
                        column.Source.Columns.AddRangeIfNotNull(lColumns);
                    }
                    break;

                case MySqlParser.SelectUsedContext ctx:
                    // The left-hand predicate column and the subquery's tables and result columns
                    // all become sources of the one new column.
                    var reference = ctx.predicate()?.GetColumn();
                    var query = ctx.selectStatement()?.GetQuery();
                    column.Source.Columns.AddIfNotNull(reference);
                    if (query == null) break;

                    column.Source.TableRefs.AddRangeIfNotNull(query.Tables);
                    column.Source.Columns.AddRangeIfNotNull(query.ResultColumns);
                    break;

                case MySqlParser.MultiPredUsedContext ctx:
                    var predicates = ctx.GetColumns();
                    column.Source.Columns.AddRangeIfNotNull(predicates);
                    break;

                case MySqlParser.ExprAtomContext ctx:
                    column = ctx.GetColumn();
                    break;
            }

            return column;
        }

        private static ICollection<Column> GetColumns(this MySqlParser.SinglePredUsedContext context)
        {
            var columns = new List<Column>();
            if (context == null) return columns;

            var expressions = context.expressions()?.expression();

            // The predicate's column is added before the expression columns, so it is always first
            // when present.
            var predicateColumn = context.predicate().GetColumn();
            columns.AddIfNotNull(predicateColumn);
            if (expressions == null || expressions.Length == 0) return columns;

            var expressionColumns = expressions.GetColumns();
            columns.AddRangeIfNotNull(expressionColumns);
            return columns;
        }

        private static IEnumerable<Column> GetColumns(this MySqlParser.MultiPredUsedContext context)
        {
            var columns = new List<Column>();
            if (context == null) return columns;

            foreach (var predicate in context.predicate())
            {
                var predicateColumn = predicate.GetColumn();
                columns.AddIfNotNull(predicateColumn);
            }

            return columns;
        }

        private static Column GetColumn(this MySqlParser.ExprAtomContext context)
        {
            var column = new Column();
            if (context == null) return column;

            var atoms = context.expressionAtom();
            // One atom is returned as its own column. Several atoms are combined into an
            // Expression-typed column whose Def is the full text and whose sources are the atoms'
            // columns.
            if (atoms.Length == 1)
            {
                column = atoms[0].GetColumn();
            }
            else
            {
                var columns = atoms.GetColumns();
                column.Source.Columns.AddRangeIfNotNull(columns);
                column.Type = ColumnType.Expression;
                column.Def = context.GetFullText();
            }

            return column;
        }
    }
}
