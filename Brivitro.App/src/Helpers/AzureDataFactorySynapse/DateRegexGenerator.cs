/*
 * Converts the first bracketed date format in a path into a regex, so logs/[yyyy-MM-dd].csv
 * becomes logs/\d{4}-\d{2}-\d{2}.csv. The tokens are case-sensitive, which keeps MM and mm apart.
 * Identical copies of that bracket elsewhere are replaced too.
 */
using System.Text.RegularExpressions;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse
{
    public class DateRegexGenerator
    {
        public static string GenerateDateRegexFromPattern(string urlPattern)
        {
            var match = Regex.Match(urlPattern, @"\[(.*?)\]");
            if (match.Success)
            {
                string regexPattern = MapDateFormatToRegex(match.Groups[1].Value);
                return urlPattern.Replace(match.Value, regexPattern);
            }

            return urlPattern;
        }

        private static string MapDateFormatToRegex(string datePattern)
        {
            return datePattern
                .Replace("yyyy", @"\d{4}")
                .Replace("MM", @"\d{2}")
                .Replace("dd", @"\d{2}")
				.Replace("HH", @"\d{2}")
				.Replace("mm", @"\d{2}")
				.Replace("ss", @"\d{2}");
        }
    }
}
