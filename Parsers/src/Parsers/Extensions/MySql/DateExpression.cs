/*
 * Turns a datetime expression into a Column named by the whole expression text. Its source holds
 * two parts: a date-or-time column for the type token and a constant for the string literal.
 */
#nullable enable
using Parsers.Domain;

namespace Parsers.Extensions.MySql;

internal static class DateExpression
{
	internal static Column GetColumn(this MySqlParser.Datetime_exprContext ctx)
	{
		if (ctx is null)
		{
			return Column.Empty;
		}

		var dateColumn = new Column();
		var interval = Column.NewDateOrTime(ctx.type.Text, null, ctx.type.Text);
		var text = Column.NewConstant(ctx.STRING_LITERAL().GetText());

		dateColumn.Name = ctx.GetFullText();
		dateColumn.Source.Columns.Add(interval);
		dateColumn.Source.Columns.Add(text);
		
		return dateColumn;
	}
}
