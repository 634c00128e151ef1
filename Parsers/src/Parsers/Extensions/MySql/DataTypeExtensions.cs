/*
 * Reads a data type's length as text. A single dimension like VARCHAR(255) gives "255", while two
 * dimensions like DECIMAL(10,2) give "10,2".
 */
#nullable enable
using System.Linq;

namespace Parsers.Extensions.MySql;

internal static class DataTypeExtensions
{
	internal static string? GetColumnLength(this MySqlParser.DataTypeContext context)
	{
		var length = context.lengthOneDimension()?.decimalLiteral()?.GetText()?.RemoveWrapping();
		// When neither the single nor either two-dimension form is present, joining the empty list
		// returns an empty string, not null.
		if (string.IsNullOrEmpty(length))
		{
			var decimalLiterals = context?.lengthTwoOptionalDimension()?.decimalLiteral()
				?? context?.lengthTwoDimension()?.decimalLiteral()
				?? [];

			length = string.Join(",", decimalLiterals.Select(ctx => ctx.GetText()));
		}

		return length;
	}
}
