/*
 * Builds the Output of a RETURNING ... INTO clause. Returned expressions become columns bound to
 * the source table, and INTO targets become tables. When the INTO targets and the
 * function-argument nodes have equal counts, each argument expression is also resolved against its
 * matching INTO target to form output columns.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;

namespace Parsers.Extensions.PlSql
{
    internal static class ReturningClause
    {
        internal static Output GetReturn(this PlSqlParser.Static_returning_clauseContext ctx, Table sourceTable)
        {
            var columns = ctx.expressions().expression().GetColumns().ToList();
            columns.AssignTables(new[] { sourceTable });

            var into = ctx.into_clause().into_clause_value().GetTables().ToList();
            var intoList = ctx.into_clause().GetEveryChild<PlSqlParser.Function_argumentContext>();

            // Unless there is one INTO target per function-argument node, no output columns are
            // built.
            if (intoList.Count != into.Count)
                return new Output(columns, into);

            var outputColumns = new List<Column>(intoList.Count * 3);
            int index = 0;
            foreach (var item in intoList)
            {
                if (item.argument() is not null)
                {
                    foreach (var arg in item.argument())
                        outputColumns.AddIfNotNull(arg.expression().GetColumn(into[index]));

                    // The index advances only for nodes that have arguments; with nodes A (args),
                    // B (none) and C (args), A pairs with into[0] and C with into[1].
                    index++;
                }
            }

            return new Output(columns, into, outputColumns);
        }
    }
}
