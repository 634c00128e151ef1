/*
 * Lazily yields one Column per expression of a PL/SQL VALUES clause, in written order. It yields
 * nothing when the clause or its expression list is absent.
 */
using System.Collections.Generic;
using Parsers.Domain;

namespace Parsers.Extensions.PlSql
{
    internal static class ValuesClause
    {
        internal static IEnumerable<Column> GetValues(this PlSqlParser.Values_clauseContext ctx)
        {
            var expressions = ctx?.expressions()?.expression();
            if (expressions == null) yield break;

            foreach (var expr in expressions)
            {
                yield return expr.GetColumn();
            }
        }
    }
}
