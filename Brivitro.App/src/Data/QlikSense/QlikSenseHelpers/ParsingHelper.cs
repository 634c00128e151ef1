/*
 * Extracts a field name from text by taking the contents of the first parenthesized segment, if
 * any, and stripping surrounding square brackets.
 */
using System.Text.RegularExpressions;

namespace Brivitro.App.Data.QlikSense.QlikSenseHelpers
{
    public class ParsingHelper
    {
        public static Match findNameInParentheses(string input)
        {
            // The lazy .*? stops at the first closing parenthesis, so "Sum((a))" yields "(a".
            var regex = new Regex(@"\((.*?)\)");

            Match match = regex.Match(input);
            return match;
        }

        public static string ParseFieldName(string fieldName)
        {
            if (fieldName != null)
            {
                Match match = findNameInParentheses(fieldName);

                if (match.Success)
                {
                    fieldName = match.Groups[1].Value;
                }

                // For example, "[Sales]" becomes "Sales".
                return fieldName.Trim('[', ']');
            }

            return fieldName;
        }
    }
}
