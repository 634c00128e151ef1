/*
 * Turns one WITH-clause entry into its name and a query that describes its result columns. A
 * data-modifying statement with RETURNING yields a query holding just those columns. Otherwise the
 * first SELECT clause under the statement is parsed, and names from the optional column list
 * replace result column names by position. A (null, null) pair means no usable query was found.
 */
using Parsers.Domain.Statements;
using Antlr4.Runtime.Misc;
using Parsers.Extensions;
namespace Parsers.Extensions.Postgres
{
    public static class CommonTableExpr
    {
        internal static (string?, Query?) GetCteData(this PostgreSQLParser.Common_table_exprContext context)
        {
            PostgreSQLParser.NameContext[]? columnAliases = context.opt_name_list()?.name_list()?.name();
            string tmpTableName = context.name().GetFullText().RemoveWrapping();

            PostgreSQLParser.PreparablestmtContext? stmt = context.preparablestmt();

            // This is checked first, so a RETURNING list takes priority over any select found
            // deeper in the statement.
            if (stmt is not null && PreparableStmt.TryGetReturningColumns(stmt, out var returningColumns))
            {
                Query query = new Query
                {
                    ResultColumns = returningColumns?.ToList() ?? new List<Domain.Column>(0)
                };

                return (tmpTableName, query);
            }

            PostgreSQLParser.Select_clauseContext? selectClause = stmt?.selectstmt()?.GetFirstDescendant<PostgreSQLParser.Select_clauseContext>();

            if (selectClause is null)
                return (null, null);

            Query? query2 = selectClause.GetQuery();

            if (query2 is null)
                return (null, null);

            query2.AssignDefinedCteAliases(columnAliases);
            return (tmpTableName, query2);
        }

        private static void AssignDefinedCteAliases(this Query query, PostgreSQLParser.NameContext[]? columnAliases)
        {
            if (columnAliases is null || columnAliases.Length == 0)
                return;

            // Aliases are matched by index and any alias without a result column is skipped; for
            // example, three aliases over two columns rename only the first two.
            for (int i = 0; i < columnAliases.Length; i++)
            {
                if (query.ResultColumns.ElementAtOrDefault(i) is not null)
                    query.ResultColumns[i].Name = columnAliases[i].GetFullText().RemoveWrapping();
            }
        }
    }

}
