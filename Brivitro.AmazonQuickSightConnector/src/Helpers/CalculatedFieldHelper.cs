/*
 * Extracts the field names that a calculated-field expression references, taken as the text inside
 * each pair of curly braces.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.AmazonQuickSightConnector.Helpers
{
    public static class CalculatedFieldHelper
    {
        /// <summary>
        /// The lazy .*? stops at the first closing brace, so "{a} + {b}" yields "a" and "b" rather
        /// than "a} + {b".
        /// </summary>
        private static readonly Regex fieldNamesBetweenCurlyBracketsPattern = new Regex(@"\{(.*?)\}", RegexOptions.Compiled);

        public static List<string> GetFieldNamesUsedInExpression(string expression)
        {
            if (string.IsNullOrEmpty(expression))
                return new List<string>();

            // Repeats are kept: "{a} + {a}" yields "a" twice.
            return fieldNamesBetweenCurlyBracketsPattern.Matches(expression)
                .Cast<Match>()
                .Where(match => match.Success && match.Groups.Count > 1)
                .Select(match => match.Groups[1].Value)
                .ToList();
        }
    }
}
