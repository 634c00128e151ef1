/*
 * Builds a Column for one select-list expression. The inner expression is resolved without a
 * source table. The result then gets this node's position, takes an alias from the element when it
 * has none, and is typed as Expression when its type is still Unknown.
 */
using System.Collections.Generic;
using Parsers.Domain.Statements;
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class ExpressionColumn
{
    internal static Column GetColumn(
        this TSqlParser.Expression_columnContext ctx,
        Dictionary<string, Query>? cteData = null,
        List<Table>? tables = null)
    {
        var expressionElem = ctx.expression_elem();
        var result = expressionElem.expression()
                                  .GetColumn(null, cteData, tables);

        result.Position = ctx.GetPosition();

        if (string.IsNullOrEmpty(result.Alias))
        {
            result.Alias = expressionElem.GetAlias();
        }

        if (result.Type == ColumnType.Unknown)
        {
            result.Type = ColumnType.Expression;
        }

        return result;
    }

    /// <summary>
    /// An AS alias is preferred over a bare alias; with neither, the result is null.
    /// </summary>
    private static string? GetAlias(this TSqlParser.Expression_elemContext context) =>
        context.as_column_alias()
              ?.column_alias()
              ?.GetFullText()
              ?.RemoveWrapping()
     ?? context.column_alias()
              ?.GetFullText()
              ?.RemoveWrapping();
}
