/*
 * Converts a standalone SELECT, with its optional WITH expression, into a statement.
 */
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.TSql;

internal static class SelectDml
{
    internal static IStatement? GetStatement(this TSqlParser.SelectDmlContext? ctx)
    {
        if (ctx == null)
        {
            return null;
        }

        // The depth guard runs before descending into the nested select.
        CallStackHelper.ThrowIfAboveCallStackCap(ctx);
        var withExpression = ctx.select_statement_standalone().with_expression();
        var query = ctx.select_statement_standalone().select_statement()?.GetStatement(withExpression);

        // A SelectInto is returned as it is and any other Query is returned unchanged. A null or
        // non-query result becomes an UnknownStatement, so the method returns null only for a null
        // context.
        return query switch
        {
            SelectInto c => c,
            Query => query,
            _ => new UnknownStatement(ctx)
        };
    }
}
