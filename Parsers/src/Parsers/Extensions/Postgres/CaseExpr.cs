/*
 * Turns a PostgreSQL CASE expression into one expression column whose sub-columns come from the
 * a_expr nodes of its WHEN clauses and its ELSE branch.
 */
using System.Collections.Generic;
using Parsers.Domain;


namespace Parsers.Extensions.Postgres
{

    internal static class CaseExpr
    {
        internal static Column GetColumn(this PostgreSQLParser.Case_exprContext context, string body, string? alias, Position? pos)
        {
            IList<PostgreSQLParser.A_exprContext> contexts = context.GetColumnsContext();

            List<Column> columns = new(contexts.Count);

            foreach (PostgreSQLParser.A_exprContext expr in contexts)
            {
                // Inner expressions get no alias or position, and null results are dropped, so
                // there can be fewer columns than contexts.
                columns.AddIfNotNull(expr.GetColumn(null, null));
            }

            return Column.NewExpression(alias, body, pos, columns);
        }

        private static IList<PostgreSQLParser.A_exprContext> GetColumnsContext(this PostgreSQLParser.Case_exprContext context)
        {
            // if not found, return empty array
            IList<PostgreSQLParser.A_exprContext> contexts = context.when_clause_list()?.GetEveryChildExcept<PostgreSQLParser.A_exprContext, PostgreSQLParser.A_exprContext>()
                ?? Array.Empty<PostgreSQLParser.A_exprContext>();


            // if not found then returns a null 
            contexts.AddIfNotNull(context.case_default()?.GetFirstDescendant<PostgreSQLParser.A_exprContext>());

            return contexts;
        }

    }


}
