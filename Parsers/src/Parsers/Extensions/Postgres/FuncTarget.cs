/*
 * Converts a function call in a select target, or any parsed function expression, into a function
 * Column whose parameters are the columns of its argument expressions. Built-in common forms take
 * a separate path, GetCommonFunction, that reads the function keyword and its expressions, or a
 * lone integer constant.
 */
using Parsers.Domain;

namespace Parsers.Extensions.Postgres;

internal static class FuncTarget
{
    internal static Column GetColumn(this PostgreSQLParser.FuncTargetContext ctx)
    {
        var alias = ctx.target_alias()?.GetFullText()?.RemoveWrapping() ?? string.Empty;
        // The alias is computed first, but a target without a function expression returns null
        // before it is used.
        if (ctx.func_expr() is not { } func) return null;

        return GetColumn(func, alias, ctx.GetFullText(), ctx.GetPosition());
    }

    internal static Column GetColumn(this PostgreSQLParser.Func_exprContext context, string alias, string def, Position pos)
    {
        if (context is null)
        {
            return null;
        }

        // Built-in forms go through GetCommonFunction, so func_application arguments are never
        // read for them.
        if (context.func_expr_common_subexpr() is not null)
        {
            return GetCommonFunction(context, alias, def, pos);
        }

        var inputParameters = context.RetrieveArgumentsContext() ?? [];

        List<Column> parameters = new(inputParameters.Length);
        foreach (var parameter in inputParameters)
        {
            // Arguments whose expression yields no column are dropped, so the parameter count can
            // be lower than the argument count.
            parameters.AddIfNotNull(parameter.a_expr()?.GetColumn());
        }

        var name = context?.func_application()?.func_name()?.GetText()?.RemoveWrapping();
        return Column.NewFunction(alias, def, pos, parameters, name);
    }

    private static PostgreSQLParser.Func_arg_exprContext[] RetrieveArgumentsContext(this PostgreSQLParser.Func_exprContext context)
    {
        var argument = context?.func_application()?.func_application_arg();
        // List arguments come first and the standalone argument is added last, matching the order
        // in FuncApplicationArg.
        var arguments = new List<PostgreSQLParser.Func_arg_exprContext>(argument?.func_arg_list()?.func_arg_expr() ?? []);
        arguments.AddIfNotNull(argument?.func_arg_expr());
        return arguments.ToArray();
    }

    private static Column GetCommonFunction(this PostgreSQLParser.Func_exprContext context, string alias, string def, Position pos)
    {
        // The function name is the text of the first child of the common subexpression, normally
        // its keyword.
        string func = context
            .func_expr_common_subexpr()?.GetChild(0)?.GetText()?
            .RemoveWrapping();

        var exprs = context.GetEveryChildExcept<PostgreSQLParser.A_exprContext, PostgreSQLParser.A_exprContext>() ?? [];
        List<Column> parameters;
        // With no expressions found, the integer constant becomes the sole parameter; a form with
        // neither still gets one constant column built from null values.
        if (exprs.Count == 0)
        {
            string val = context.func_expr_common_subexpr()?.iconst()?.GetText()?.RemoveWrapping();
            var column = Column.NewConstant(val, null, context.func_expr_common_subexpr()?.iconst()?.GetFullText(), context.func_expr_common_subexpr()?.iconst()?.GetPosition());
            return Column.NewFunction(alias, def, pos, [column], func);
        }
        else
        {
            parameters = new(exprs.Count);
            foreach (var expr in exprs)
            {
                parameters.AddIfNotNull(expr.GetColumn());
            }

            return Column.NewFunction(alias, def, pos, parameters, func);
        }
    }
}
