/*
 * Maps each CTE of a PostgreSQL WITH clause to its query by name, in declaration order, and hands
 * each query the CTEs defined before it.
 */
using System.Collections.Generic;
using Parsers.Domain.Statements;
using Parsers.Helpers;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class WithClause
{
    internal static Dictionary<string, Query> GetCteData(this With_clauseContext context)
    {
        // This runs before the null check, so a null context is also checked against the
        // call-stack cap.
        CallStackHelper.ThrowIfAboveCallStackCap(context);

        var result = new Dictionary<string, Query>();

        if (context?.cte_list() is null)
        {
            return result;
        }

        foreach (var commonTableExpr in context.cte_list().common_table_expr())
        {
            var (name, query) = commonTableExpr.GetCteData();

            if (name is not null && query is not null)
            {
                query.AssignCtesDefinedEarlier(result);
                // Earlier CTEs are attached before the name may change by ref. The name is settled
                // before Add, because Dictionary.Add throws on a duplicate key.
                result.ChangeNameIfAlreadyExists(ref name);
                result.Add(name, query);
            }
        }

        return result;
    }
}
