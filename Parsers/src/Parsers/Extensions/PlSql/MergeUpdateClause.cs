/*
 * Provides a MERGE update clause extension that returns null for any input.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql
{
    internal static class MergeUpdateClause
    {
        internal static Domain.Statements.Update? GetUpdate(this PlSqlParser.Merge_update_clauseContext ctx)
        {
            return null;
        }
    }
}
