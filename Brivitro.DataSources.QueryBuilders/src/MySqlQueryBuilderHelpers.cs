/*
 * MySQL dialect, and the base of the MariaDB helpers. Identifiers go in backticks and limits use
 * LIMIT. Date arithmetic, trimming, concatenation, JSON checks and case-sensitive regex tests map
 * to MySQL functions. FormatRegex rewrites \d and \s and doubles the remaining backslashes,
 * because MySQL string literals treat a backslash as an escape.
 */
using System;
using System.Linq;

namespace Brivitro.DataSources.QueryBuilders
{
    public class MySqlQueryBuilderHelpers : QueryBuilderHelpersBase
    {
        public override string GetFieldName(string fieldName)
        {
            // Embedded backticks are doubled, so a`b becomes `a``b`.
            return "`" + fieldName?.Replace("`", "``") + "`";
        }

        public override string GetObjectName(string objectSchema, string objectName)
        {
            return !string.IsNullOrEmpty(objectSchema) 
                ? $"`{objectSchema.Replace("`", "``")}`.`{objectName?.Replace("`", "``")}`" 
                : "`" + objectName?.Replace("`", "``") + "`";
        }

        public override string GetMaxResultsQueryPart(int? maxResults)
        {
            // Example: 10 yields LIMIT 10, and no value yields an empty string.
            return maxResults.HasValue
                ? $"LIMIT {maxResults}"
                : string.Empty;
        }

        public override string GetLengthFunctionName()
        {
            return "CHAR_LENGTH";
        }

        public override string GetNowFunction()
        {
            return "now()";
        }

        public override string GetCurrentUser()
        {
            return "CURRENT_USER()";
        }

        public override string GetEmptyStringFunction(string input)
        {
            // True in SQL when the value is NULL or empty after trimming.
            return "NULLIF(TRIM(" + input + "), \'\') IS NULL";
        }

        public override string GetConcatenateFunction(params string[] inputs)
        {
            // Inputs are joined as given, so each must already be a SQL expression or a quoted
            // literal.
            return "CONCAT(" + string.Join(", ", inputs) + ")";
        }

        public override string GetJsonValidationFunction(string input)
        {
            return "JSON_VALID(" + input + ")";
        }

        public override string GetDateAddFunction(string date, string datePart, int datePartValue)
        {
            // Case-insensitive lookup against the units DATE_ADD accepts. The match returns the
            // array's uppercase spelling, so "day" becomes DAY.
            string intervalUnit = new[]
            {
                "MICROSECOND", "SECOND", "MINUTE", "HOUR", "DAY", "WEEK", "MONTH", "QUARTER", "YEAR",
                "SECOND_MICROSECOND", "MINUTE_MICROSECOND", "MINUTE_SECOND",
                "HOUR_MICROSECOND", "HOUR_SECOND", "HOUR_MINUTE",
                "DAY_MICROSECOND", "DAY_SECOND", "DAY_MINUTE", "DAY_HOUR",
                "YEAR_MONTH"
            }.FirstOrDefault(part => part.Equals(datePart, StringComparison.OrdinalIgnoreCase));

            // An unknown or null unit finds no match and is rejected before any SQL is built.
            if (string.IsNullOrWhiteSpace(intervalUnit))
            {
                throw new ArgumentException("Invalid type of interval (unit) passed to DATE_ADD: " + datePart);
            }

            // Example: date created_at, part "week" and value 3 give DATE_ADD(created_at, INTERVAL
            // 3 WEEK). Negative values subtract.
            return $@"DATE_ADD({date}, INTERVAL {datePartValue} {intervalUnit})";
        }

        public override string GetTrimFunction(string input)
        {
            return "TRIM(" + input + ")";
        }

        public override string GetRegexFunction(string input, string regex)
        {
            // A pattern already wrapped in single quotes is used as is. Otherwise its quotes are
            // doubled and it is wrapped, so a'b becomes 'a''b'. The 'c' flag makes the match
            // case-sensitive.
            return $"REGEXP_LIKE({input}, {(regex.StartsWith('\'') && regex.EndsWith('\'') ? regex : $"'{regex.Replace("'", "''")}'")}, 'c')";
        }

        public override string GetRegexNotFunction(string input, string regex)
        {
            return $"NOT REGEXP_LIKE({input}, {(regex.StartsWith('\'') && regex.EndsWith('\'') ? regex : $"'{regex.Replace("'", "''")}'")}, 'c')";
        }

        public override string FormatRegex(string regexPattern)
        {
            // \d and \s are rewritten before the remaining backslashes are doubled; doubling first
            // would turn \d into \\d and the rewrite would miss it. Example: \d+\. becomes
            // [0-9]+\\.
            return regexPattern.Replace("\\d", "[0-9]").Replace("\\s", "[[:space:]]").Replace("\\", "\\\\");
        }

        public override string ConvertToComparableToDateInStringFormat(string input)
        {
            // Reduces a datetime expression to its date part so it compares as a date.
            return $"DATE({input})";
        }
    }
}
