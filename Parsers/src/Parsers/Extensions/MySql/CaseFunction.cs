/*
 * Represents a MySQL CASE function as one expression Column. Its child columns come from the
 * optional subject expression, then each alternative's function arguments in order, then the ELSE
 * argument. Nulls are dropped at each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;

namespace Parsers.Extensions.MySql
{
    internal static class CaseFunction
    {
        internal static Column GetColumn(this MySqlParser.CaseFunctionContext context)
        {
            // Null input gives Column.Empty rather than null.
            if (context is null) return Column.Empty;

            var argums = context.caseFuncAlternative()
                .SelectMany(x => x.funcArg()).ToList();

            argums.AddIfNotNull(context.elseArg);

            var properties = new List<Column>(argums.Count);
            var subExpr = context.expression()?.GetColumn();
            properties.AddIfNotNull(subExpr);

            foreach (var arg in argums)
            {
                properties.AddIfNotNull(arg.GetColumn());
            }

            return Column.NewExpression(
                alias: null,
                context.GetFullText(),
                context.GetPosition(),
                properties);
        }
    }
}
