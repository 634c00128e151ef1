/*
 * Builds a column from an expression target, passing its alias (empty when absent) and its
 * position to the expression's conversion; a target without an expression yields null.
 */
using Parsers.Domain;

namespace Parsers.Extensions.Postgres
{

    internal static class ExprTarget
    {
        internal static Column? GetColumn(this PostgreSQLParser.ExprTargetContext ctx)
        {
            string alias = ctx.target_alias()?.GetFullText()?.RemoveWrapping() ?? string.Empty;
            
            PostgreSQLParser.A_exprContext? exprContext = ctx.a_expr();
            
            if (exprContext is null)
                return null;

            return exprContext.GetColumn(alias, ctx.GetPosition());
        }
    }
}
