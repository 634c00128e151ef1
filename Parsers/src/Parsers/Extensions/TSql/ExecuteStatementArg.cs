/*
 * Flattens the arguments of an EXECUTE into one parameter list. Each direct child rule of an
 * argument node is a named argument, an unnamed argument, or another argument node that is
 * expanded recursively through GetParameters. Per-child results are added to a single list.
 */
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class ExecuteStatementArg
{
    internal static IEnumerable<Parameter> GetParameters(this TSqlParser.Execute_statement_argContext ctx)
    {
        var unavigatedArguments = ctx.GetDirectChildren<ParserRuleContext>();

        var result = new List<Parameter>();

        foreach (var unavigatedContext in unavigatedArguments)
        {
            result.AddRangeIfNotNull(unavigatedContext.GetParameter()
                                         .ToArray());
        }

        return result;
    }

    /// <summary>
    /// Yields one parameter for a named or unnamed argument and recurses through GetParameters for
    /// a nested argument node. It yields nothing for any other child rule, so such children are
    /// silently skipped.
    /// </summary>
    private static IEnumerable<Parameter> GetParameter(this ParserRuleContext ctx)
    {
        switch (ctx)
        {
            case TSqlParser.Execute_statement_arg_namedContext namedCtx:
                yield return namedCtx.GetParam();

                break;
            case TSqlParser.Execute_statement_arg_unnamedContext unnamedCtx:
                yield return unnamedCtx.GetParam();

                break;
            case TSqlParser.Execute_statement_argContext innerCtx:
            {
                var nestedArgs = innerCtx.GetParameters();

                foreach (var parameter in nestedArgs)
                {
                    yield return parameter;
                }

                break;
            }
        }
    }

    /// <summary>
    /// The name comes from the name token's text and the value from the value subtree's text, both
    /// with wrapping removed.
    /// </summary>
    private static Parameter GetParam(this TSqlParser.Execute_statement_arg_namedContext ctx) =>
        Parameter.WithName(ctx.name.Text.RemoveWrapping(), ctx.value.GetText().RemoveWrapping());


    private static Parameter GetParam(this TSqlParser.Execute_statement_arg_unnamedContext ctx) =>
        Parameter.ValueOnly(ctx.value.GetText().RemoveWrapping());
}
