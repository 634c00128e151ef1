/*
 * Turns a date-or-time context into a date-or-time Column named by its unwrapped text, keeping its
 * position and full text. A null context gives Column.Empty.
 */
#nullable enable
using Parsers.Domain;

namespace Parsers.Extensions.MySql;

internal static class DateOrTime
{
	internal static Column GetColumn(this MySqlParser.DateOrTimeContext ctx)
	{
		if (ctx is null)
		{
			return Column.Empty;
		}

		var position = ctx.GetPosition();
		var def = ctx.GetFullText();
		
		return Column.NewDateOrTime(ctx.GetText().RemoveWrapping(), position, def);
	}
}
