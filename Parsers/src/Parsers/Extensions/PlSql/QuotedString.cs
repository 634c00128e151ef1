/*
 * Turns a quoted string literal into a constant column holding the text with its wrapping removed.
 */
using Parsers.Domain;

namespace Parsers.Extensions.PlSql
{
    internal static class QuotedString
    {
        internal static Column GetColumn(this PlSqlParser.Quoted_stringContext context)
        {
            return Column.NewConstant(context.GetText().RemoveWrapping());
        }
    }
}
