/*
 * Converts a literal or a variable into a column. A LOCAL_ID token makes a variable column, and
 * anything else becomes a constant.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class PrimitiveExpression
{
    internal static Column GetColumn(this TSqlParser.Primitive_expressionContext context)
    {
        var isVariable = context.LOCAL_ID() is not null;
        var fullText = context.GetFullText();
        var position = context.GetPosition();

        /*  Remove backslash before \' and \" and \% and \_ and \[ and \] to save original value.
         *  {\'}, new {''}
         *  {\"}, new {""}
         *  {\%} [_%\"
         *  {\_} [%_\"
         *  {\[} [_%\[]
         *  {\]} [_%\]]
         */
        var text = context.GetText().RemoveWrappedQuotes()?.RemoveBackslashBeforeSpecial();
        return isVariable
            ? Column.NewVariable(text, position, fullText)
            : Column.NewConstant(text, string.Empty, fullText, position);
    }
}
