/*
 * Lazily yields a Parameter for each declared function argument, with its name, full type text and
 * mode; a null or empty argument list yields nothing.
 */
using Parsers.Domain;

namespace Parsers.Extensions.Postgres;

internal static class FuncArgsWithDefaults
{
    internal static IEnumerable<Parameter> GetParameters(this PostgreSQLParser.Func_args_with_defaultsContext context)
    {
        var parameters = context?.func_args_with_defaults_list()?.func_arg_with_default();
        if (parameters is null || parameters.Length == 0)
        {
            yield break;
        }

        // The counter advances only when a name is missing, so unnamed arguments are numbered
        // among themselves: named a, unnamed, unnamed gives a, $1, $2.
        int i = 1;
        foreach (var parameter in parameters)
        {
            var param = parameter.func_arg();
            yield return new()
            {
                Name = param.param_name()?.GetText()?.RemoveWrapping() ?? $"${i++}",
                DataType = param.func_type()?.GetFullText()?.RemoveWrapping(),
                Mode = param.arg_class()?.GetText()?.RemoveWrapping() ?? "IN",
            };
        }
    }
}
