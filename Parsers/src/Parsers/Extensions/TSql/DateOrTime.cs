/*
 * Makes a date-or-time column from its parse node, using the unwrapped node text as the name plus
 * its position and full text; a null node gives Column.Empty.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class DateOrTime
{
    internal static Column GetColumn(this TSqlParser.Date_or_timeContext? ctx)
    {
        if (ctx is null)
        {
            return Column.Empty;
        }

        var position = ctx.GetPosition();
        var text = ctx.GetFullText();

        return Column.NewDateOrTime(
            ctx.GetText()
               .RemoveWrapping(),
            position,
            text
        );
    }
}
