/*
 * Adds substring search to StringBuilder, case-insensitive unless asked otherwise, plus a string
 * helper that strips one trailing suffix.
 */
using System.Text;

namespace Brivitro.Data.Sql.SqlServer.Support;

public static class StringBuilderExtensions
{
	public static int IndexOf(this StringBuilder sb, string value)
	{
		return IndexOf(sb, value, 0, ignoreCase: true);
	}

	public static int IndexOf(this StringBuilder sb, string value, int startIndex)
	{
		return IndexOf(sb, value, startIndex, ignoreCase: true);
	}

	public static int IndexOf(this StringBuilder sb, string value, int startIndex, bool ignoreCase)
	{
		if (ignoreCase)
		{
			return IndexOfIgnoreCase(sb, value, startIndex);
		}

		return IndexOfCaseSensitive(sb, value, startIndex);
	}

	private static int IndexOfIgnoreCase(StringBuilder sb, string value, int startIndex)
	{
		int valueLength = value.Length;
		// This is the last start that leaves room for the whole value. With a builder length of 10
		// and a value length of 3, i runs up to 7. A value longer than the builder gives -1.
		int limit = sb.Length - valueLength + 1;

		for (int i = startIndex; i < limit; i++)
		{
			// The comparison is per character with invariant upper-casing, so an empty value
			// throws here instead of matching.
			if (char.ToUpperInvariant(sb[i]) == char.ToUpperInvariant(value[0]))
			{
				int matchCount = 1;
				while (matchCount < valueLength && char.ToUpperInvariant(sb[i + matchCount]) == char.ToUpperInvariant(value[matchCount]))
				{
					matchCount++;
				}

				if (matchCount == valueLength)
				{
					return i;
				}
			}
		}

		return -1;
	}

	private static int IndexOfCaseSensitive(StringBuilder sb, string value, int startIndex)
	{
		int valueLength = value.Length;
		int limit = sb.Length - valueLength + 1;

		for (int i = startIndex; i < limit; i++)
		{
			if (sb[i] == value[0])
			{
				int matchCount = 1;
				while (matchCount < valueLength && sb[i + matchCount] == value[matchCount])
				{
					matchCount++;
				}

				if (matchCount == valueLength)
				{
					return i;
				}
			}
		}

		return -1;
	}

	public static string TrimEnd(this string source, string value)
	{
		if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(value))
		{
			return source;
		}

		if (!source.EndsWith(value))
		{
			return source;
		}

		// Only one trailing copy is removed, so "x,," with "," gives "x,".
		return source.Remove(source.LastIndexOf(value));
	}
}
