using System;

namespace Brivitro.Helpers.Extensions.SQL
{
    /// <summary>
    /// Methods for escaping search words used in SQL.
    /// </summary>
    public static class EscapingSql
    {
        public static string EscapeSearchWordsWildcards(this string words)
        {
            // The backslash is doubled first so later escapes are not escaped again. Single quotes
            // are doubled for a SQL string literal.
            return words.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_").Replace("'", "''").Replace("^", "\\^").Replace("[", "\\[").Replace("]", "\\]");
        }

        public static string EscapeSearchWordsWildcardsForDbParameter(this string words)
        {
            return words.Replace("\\", "\\\\").Replace("[", @"\[").Replace("]", @"\]"); // so that []-square brackets would not jeopardize searching
        }
    }
}
