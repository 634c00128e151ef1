/*
 * Builds a Column for a function call. Standard functions are handed to StandardFunction; any
 * other call becomes a function column carrying the routine name, full text, position and one
 * column for each argument expression that yields one.
 */
using Parsers.Domain;

namespace Parsers.Extensions.PlSql;

internal static class FunctionCall
{
    internal static Column GetColumn(this PlSqlParser.Function_callContext context)
    {
        if (context.standard_function() is { } standardFunction)
        {
            return StandardFunction.GetColumn(standardFunction);
        }

        var argumentCtxs = context.function_argument()?.argument() ?? [];
        var arguments = new List<Column>(argumentCtxs.Length);
        foreach (var arg in argumentCtxs)
        {
            arguments.AddIfNotNull(arg.expression()?.GetColumn(null));
        }

        var name = context.routine_name()?.name?.GetText()?.RemoveWrapping() ?? string.Empty;
        return Column.NewFunction(null, context.GetFullText(), context.GetPosition(), arguments, name);
    }
}
