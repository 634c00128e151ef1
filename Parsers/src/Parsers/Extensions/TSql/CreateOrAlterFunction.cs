/*
 * Turns a parsed CREATE OR ALTER FUNCTION node into a Domain.Function. It reads the name and
 * schema from the funcName part and keeps the full source text and position. It then adds the
 * declared parameters, plus whatever extra parameter and statements the function body yields. A
 * null node or missing name logs a warning and returns null rather than a partial object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Extensions.TSql.Functions;
using Parsers.Logging;

namespace Parsers.Extensions.TSql;

internal static class CreateOrAlterFunction
{
    internal static Domain.Function? GetFunction(this TSqlParser.Create_or_alter_functionContext? context)
    {
        var functionName = context?.funcName?.procedure?.GetText()?.RemoveWrapping();
        var position = context?.GetPosition();

        // The context test comes after the name test so both null cases share one warning, and it
        // lets the code below use context without further null checks.
        if (string.IsNullOrEmpty(functionName) || context is null)
        {
            Logger.Warn($"Cannot retrieve name of CREATE OR ALTER FUNCTION! Position: {position}");

            return null;
        }

        var result = new Domain.Function
                     {
                         Name = functionName,
                         Schema = context.funcName?.schema?.GetText()?.RemoveWrapping(),
                         Body = context.GetFullText(),
                         Position = context.GetPosition()
                     };

        Logger.Info($"Parsing object CREATE OR ALTER FUNCTION ; {result} ; {position}");

        var parameters = context.procedure_param()
                                ?.GetParameters()
                                ?.ToArray();

        result.Parameters.AddRangeIfNotNull(parameters);

        // A missing func_body gives a (null, null) pair, so the two If-NotNull adds below leave
        // the function unchanged.
        var (parameter, statements)
            = context.func_body()
                   ?.GetFunctionData() ?? new ValueTuple<Domain.Parameter?, List<IStatement>?>(null, null);

        result.Parameters.AddIfNotNull(parameter);
        result.Statements.AddRangeIfNotNull(statements);

        return result;
    }
}
