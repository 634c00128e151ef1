/*
 * Builds a Query model from a MySQL select statement parse tree, or wraps a whole select as one
 * expression column. GetQuery gathers the WITH-clause CTEs, merges them with CTEs passed in from
 * an enclosing query, and builds the main select against that table set. It then takes result
 * columns from the main select, assigns the union selects' columns onto them, and packs every
 * select, the union aliases, the tables and the full statement text into one Query. GetColumn
 * calls GetQuery and copies the subquery's result columns into the column's sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

using static MySqlParser;

namespace Parsers.Extensions.MySql
{
    internal static class SelectStatementExtensions
    {
        /// <summary>
        /// <paramref name="cteDefinedEarlier"/> is used for queries inside si (scalar subqueries), as they can use a cte table defined earlier.
        /// We always expect the keys to already be unparsed (full string).
        ///</summary>
        internal static Query? GetQuery(this SelectStatementContext? context, Dictionary<string, Query>? cteDefinedEarlier = null)
        {
            // A null context gives Query.Empty rather than null, so callers can chain on the
            // result.
            if (context == null)
            {
                return Query.Empty;
            }
            // The depth check runs before any parsing, so nested selects are checked as they are
            // entered.
            CallStackHelper.ThrowIfAboveCallStackCap(context);

            string fullText = context.GetFullText();

            var tables = context.withStatement()?.GetCTEData();
            // Outer CTEs are merged in so that a nested select can reference tables that an
            // enclosing query defined.
            tables = tables.MergeWith(cteDefinedEarlier);
            var queryExpression = context.queryExpression().UnpackRecursion();
            var select = queryExpression?.querySpecification()?.GetSelect(tables);
            if (select == null)
            {
                return Query.Empty;
            }
            List<Column> resultColumns = select.Columns.IntoResultColumns();
            // Item1 holds the union aliases and Item2 the union selects. With no union clause, an
            // empty pair is used so the steps below need no null checks.
            var unions = queryExpression?.unionStatement()?.GetUnionsData(tables) ?? (Enumerable.Empty<string>(), new List<Select>(0));
            resultColumns.AssignUnionColumns(unions.Item2);
            // The capacity is the union count plus one, and the main select always comes first.
            // For example, two unions give a list of three.
            var allSelects = new List<Select>(unions.Item2.Count + 1) { select };
            allSelects.AddRangeIfNotNull(unions.Item2);
            return new Query(
                resultColumns: resultColumns,
                aliases: unions.Item1.ToArray(), 
                selects: allSelects,
                tables: tables,
                joins: new (),
                _definition: fullText,
                position: context.GetPosition()
            );
        }
        /// <summary>
        /// Turns a whole select into one Expression column whose Def is the statement text. No
        /// outer CTEs are passed in here.
        /// </summary>
        internal static Column GetColumn(this SelectStatementContext context)
        {
            Column column = new Column();
            if (context == null)
            {
                return column;
            }
            column.Def = context.GetFullText();
            column.Type = ColumnType.Expression;

            Query? query = context.GetQuery();
            if (query == null)
            {
                return column;
            }

            column.Source.Columns.AddRangeIfNotNull( query.ResultColumns);

            return column;
        }

    }
}
