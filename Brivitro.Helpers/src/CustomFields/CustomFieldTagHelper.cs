/*
 * Validates and splits comma-separated tag lists; entries are trimmed and empty ones dropped
 * before any check.
 */
using System;
using System.Linq;

namespace Brivitro.Helpers.CustomFields
{
    public static class CustomFieldTagHelper
    {
        public static bool IsValueProper(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;
            
            var values = value.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (values.Any())
            {
                // "a, b" passes; "a b, c" fails on the inner space; " , ," has no entries left and
                // fails.
                return !values.Any(x => x.Contains(' '));
            }

            return false;
        }

        public static string[] GetProperValues(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return Array.Empty<string>();

            // Duplicates are removed case-sensitively with first occurrences kept: "x, y, x" gives
            // [x, y].
            return value.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Distinct().ToArray();
        }
    }
}
