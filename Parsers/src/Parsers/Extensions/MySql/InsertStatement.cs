/*
 * Turns a MySQL INSERT into one or two statements. The first is an InsertInto for a SELECT source
 * or an InsertIntoValues otherwise; the second, when an on-duplicate update clause exists, is an
 * Update of the target table. Aliases are read first: the row alias goes onto the target table and
 * the column aliases go onto the listed columns, and both then feed the insert and the update.
 * Both statements share the same position and full text.
 */
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql
{
    internal static class InsertStatement
    {
        internal static List<IStatement> GetStatements(this MySqlParser.InsertStatementContext context)
        {
            if (context == null) return null;

            var (insertTableAlias, insertedColumnAliases) = context.GetRowAlias();
            var insertTable = context.GetTable(insertTableAlias);

            var insertedColumns = context.GetColumns(insertedColumnAliases, insertTable);

            var position = context.GetPosition();
            var body = context.GetFullText();
            var insert = context.insertStatementValue()?.GetStatement(insertTable, insertedColumns, position, body);
            // Without an insert value clause nothing is produced, not even the update, and the
            // result is null rather than an empty list.
            if (insert == null) return null;

            var update = context.GetUpdate(insert, position, body);

            return update != null ? [insert, update] : [insert];
        }

        private static Table GetTable(this MySqlParser.InsertStatementContext context, string alias)
        {
            var name = context.tableName().GetName();
            var schema = context.tableName().GetSchema();
            return Table.New(name, alias, schema: schema);
        }

        private static (string row, List<string> columns) GetRowAlias(this MySqlParser.InsertStatementContext context)
        {
            // Either part is null when no alias is written; each alias text goes through
            // RemoveWrapping.
            return (context.row_alias?.GetText().RemoveWrapping(),
                    context._col_alias?.Select(c => c.GetText().RemoveWrapping()).ToList());
        }

        private static List<Column> GetColumns(this MySqlParser.InsertStatementContext context, List<string> colAliases, Table insertTable)
        {
            // Null when no column list is written; otherwise the written order is kept so aliases
            // can be matched by index.
            var values = context?.columns?.fullColumnName().Select(c => c.GetColumn()).ToList();
            if (values == null) return null;

            values.AssignTables(insertTable);
            // Aliases are applied by position only when the counts match. For example, three
            // columns with two aliases leaves all three unaliased.
            if (colAliases == null || values.Count != colAliases.Count) return values;

            for (var i = 0; i < values.Count; i++)
            {
                values[i].Alias = colAliases[i];
            }

            return values;
        }

        private static IStatement GetStatement(
            this MySqlParser.InsertStatementValueContext context,
            Table insertTable,
            ICollection<Column> definedColumns,
            Position position,
            string body)
        {
			// A SELECT source takes precedence. If it yields no query, the VALUES clause is used,
			// and values stay null when that is absent too.
			var queryCtx = context.selectStatement();
            var query = queryCtx?.GetQuery();
            if (query != null)
            {
                return new InsertInto(insertTable, definedColumns ?? [], query,
                                                    output: null, position: position, body: body);
            }

            var valuesCtx = context.valuesStatement();
            var values = valuesCtx?.expressionsWithDefaults().GetValues(insertTable);
            return new InsertIntoValues(insertTable, definedColumns ?? [], values, null, position, body);
        }

        private static InsertedValues<Column> GetValues(this MySqlParser.ExpressionsWithDefaultsContext[] rowsCtx, Table insertTable)
        {
            if (rowsCtx == null) return null;
            // An empty row array yields a single DEFAULT constant, unlike null, which yields null.
            if (rowsCtx.Length == 0) return new InsertedValues<Column>(Column.NewConstant("DEFAULT"));

            var values = new List<List<Column>>(rowsCtx.Length);

            foreach (var row in rowsCtx)
            {
                var rowContext = row.expressionOrDefault() ?? [];
                var rowValues = new List<Column>(rowContext.Length);
                // An entry with no expression becomes a DEFAULT constant, so each row keeps one
                // column per written entry.
                rowValues.AddRange(rowContext.Select(value => value.expression()?.GetColumn() ?? Column.NewConstant("DEFAULT")));

                rowValues.AssignTables(insertTable);
                values.Add(rowValues);
            }

            return new InsertedValues<Column>(values);
        }

        private static Update GetUpdate(this MySqlParser.InsertStatementContext context,
                                        IStatement insert,
                                        Position position,
                                        string body)
        {
            // VALUES inserts resolve the update against the inserted columns only. SELECT inserts
            // resolve it against the query's result columns and its source tables.
            return insert switch
            {
                InsertIntoValues ins => context.GetUpdate(ins.InsertingTable, ins.Columns, null, position, body),
                InsertInto ins => context.GetUpdate(ins.InsertedTable, ins.Query.ResultColumns, ins.Query.Tables, position, body),
                _ => null
            };
        }

        private static Update GetUpdate(this MySqlParser.InsertStatementContext context,
                                        Table insertTable,
                                        ICollection<Column> insertColumns,
                                        ICollection<Table> tablesFrom,
                                        Position position,
                                        string body)
        {
            IEnumerable<UpdateColumn<Column, Column>> columns;
            // When the SELECT reads from tables, update columns resolve against those tables, with
            // the insert table passed separately.
            if (tablesFrom?.Count > 0)
            {
                columns = context.on_duplicated_update()?.updatedElement()
                    .GetColumns(tablesFrom.ToList(), insertTable);
            }
            else
            {
                var tables = new List<Table>(2);
                if (insertColumns?.Count > 0)
                {
                    // The inserted columns are wrapped as a derived table carrying the insert
                    // table's name and alias. It goes into the list ahead of the real table, and
                    // capacity 2 fits both.
                    tables.Add(new DerivedTable(insertColumns, insertTable.Identifier.Name, insertTable.Alias));
                }

                tables.Add(insertTable);

                columns = context.on_duplicated_update()?.updatedElement().GetColumns(tables);
            }

            // No on-duplicate clause leaves columns null, so no Update is built.
            if (columns == null) return null;
            return new Update(null, [insertTable], columns.ToList(), null, position, body);
        }
    }
}
