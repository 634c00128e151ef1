/*
 * Turns the argument part of a parsed Postgres function call into Parameter values, one per
 * argument expression, in the order GetParametersContext returns them; a null context gives an
 * empty array.
 */
using Parsers.Domain;

namespace Parsers.Extensions.Postgres;

internal static class FuncApplicationArg
{
     internal static Parameter[] GetParameters(this PostgreSQLParser.Func_application_argContext context)
    {
        if (context is null)
        {
            return [];
        }

        var inputParameters = context.GetParametersContext();
        var parameters = new Parameter[inputParameters.Length];
        for (int i = 0; i < inputParameters.Length; i++)
        {
            parameters[i] = inputParameters[i].GetParameter();
        }

        return parameters;
    }

    private static PostgreSQLParser.Func_arg_exprContext[] GetParametersContext(this PostgreSQLParser.Func_application_argContext context)
    {
        var argument = context.func_arg_expr();
        var arguments = context.func_arg_list()?.func_arg_expr() ?? [];
        // When both are present, the standalone argument is appended after the list entries, so it
        // becomes the last Parameter.
        return argument is null ? arguments : [.. arguments, argument];
    }
}
