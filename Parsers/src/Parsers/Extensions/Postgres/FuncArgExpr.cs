/*
 * Converts one parsed function argument into a Parameter, named when the argument has a param_name
 * and value-only otherwise, with wrapping removed from both texts.
 */
using Parsers.Domain;

namespace Parsers.Extensions.Postgres;

internal static class FuncArgExpr
{
    internal static Parameter GetParameter(this PostgreSQLParser.Func_arg_exprContext context)
    {
        var value = context.a_expr()?.GetText()?.RemoveWrapping();
        return context.param_name() is null ? Parameter.ValueOnly(value) : Parameter.WithName(context.param_name()?.GetText()?.RemoveWrapping(), value);
    }
}
