/*
 * Converts a T-SQL user-defined-type element into an expression Column. Its definition is the
 * element's text and its alias is the optional AS alias.
 */
using Parsers.Domain;
using Parsers.Helpers;

namespace Parsers.Extensions.TSql
{
    internal static class Udt
    {
        internal static Column GetColumn(this TSqlParser.UdtContext ctx) => Column.NewExpression(
            alias: ctx.udt_elem().as_column_alias()?.column_alias()?.GetFullText()?.RemoveWrapping(),
            def: ctx.GetFullText().RemoveWrapping(), 
            position: ctx.GetPosition());
    }
}
