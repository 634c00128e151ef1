/*
 * Builds a CreateTable from a MySQL CREATE TABLE with a SELECT. The explicit column definitions
 * pass their name, data type and length onto the query's result columns by position. A missing
 * SELECT gives Query.Empty.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql
{
    internal static class QueryCreateTable
    {
        internal static global::Parsers.Domain.Statements.CreateTable GetCreateTable(this MySqlParser.QueryCreateTableContext context, Table table)
        {
			if (context == null) return null;

            var columnCtxs = context.createDefinitions()?.createDefinition() ?? [];
			var stmt = context.selectStatement()?.GetQuery() ?? Query.Empty;
			// Binding happens only when the counts match, for example three definitions and three
			// selected columns. Any mismatch keeps the query's own names and types.
			if (stmt.ResultColumns.Count == columnCtxs.Length)
			{
                // bind columns
				for (var i = 0; i < stmt.ResultColumns.Count; i++)
				{
					var column = CreateDefinition.GetColumnDefinition(columnCtxs[i]).Item1;

                    // A definition that yields no column leaves that result column unchanged, and
                    // later indexes still line up.
                    if (column == null) continue;

                    stmt.ResultColumns[i].Name = column.Name;
                    stmt.ResultColumns[i].DataType = column.DataType;
                    stmt.ResultColumns[i].Length = column.Length;
				}
			}

            return new global::Parsers.Domain.Statements.CreateTable(context.GetPosition(), context.GetFullText(), table, stmt);
        }
    }
}
