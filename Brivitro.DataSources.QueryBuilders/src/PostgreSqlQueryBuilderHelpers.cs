/*
 * PostgreSQL dialect. Identifiers go in double quotes, limits use LIMIT and concatenation uses ||.
 * Date arithmetic adds an INTERVAL literal built from a whitelisted unit. Regex tests use the ~
 * and !~ operators, and FormatRegex converts \b to the PostgreSQL word boundary \y. String
 * truncation casts the column to TEXT first.
 */
using System;
using System.Linq;

namespace Brivitro.DataSources.QueryBuilders
{
    public class PostgreSqlQueryBuilderHelpers : QueryBuilderHelpersBase
    {
        public override string GetFieldName(string fieldName)
        {
            // Embedded double quotes are doubled. A null name yields "".
            return "\"" + fieldName?.Replace("\"", "\"\"") + "\"";
        }

        public override string GetObjectName(string objectSchema, string objectName)
        {
            return !string.IsNullOrEmpty(objectSchema)
                ? $@"""{objectSchema.Replace("\"", "\"\"")}"".""{objectName?.Replace("\"", "\"\"")}"""
                : @"""" + objectName?.Replace("\"", "\"\"") + @"""";
        }

        public override string GetMaxResultsQueryPart(int? maxResults)
        {
            // Example: 25 gives LIMIT 25, and no value gives an empty string.
            return maxResults.HasValue
                ? $"LIMIT {maxResults}"
                : string.Empty;
        }

        public override string GetLengthFunctionName()
        {
            return "LENGTH";
        }

        public override string GetNowFunction()
        {
            return "CURRENT_TIMESTAMP";
        }

        public override string GetCurrentUser()
        {
            return "CURRENT_USER";
        }
        public override string GetEmptyStringFunction(string input)
        {
            // True in SQL when the value is NULL or empty after trimming.
            return "NULLIF(TRIM(" + input + "), \'\') IS NULL";
        }

        public override string GetConcatenateFunction(params string[] inputs)
        {
            // An empty input list yields an empty string.
            return string.Join(" || ", inputs) ?? "";
        }

        public override string GetJsonValidationFunction(string input)
        {
            // Maps the IS JSON test to 1 or 0.
            return "CASE WHEN " + input + " IS JSON THEN 1 ELSE 0 END";
        }

        public override string GetDateAddFunction(string date, string datePart, int datePartValue)
        {
            // Case-insensitive match against PostgreSQL unit names and abbreviations. The match
            // returns the array's lowercase spelling. Anything else, including null, is rejected
            // below.
            string intervalUnit = new[]
            {
                "millennium", "millenniums", "century", "c", "centuries", "decade", "decades", "year", "y", "years",
                "month",
                "m", "months", "week", "w", "weeks", "day", "d", "days", "hour", "h", "hours", "minute", "min",
                "minutes",
                "second", "s", "seconds", "millisecond", "ms", "milliseconds", "microsecond", "microseconds"
            }.FirstOrDefault(part => part.Equals(datePart, StringComparison.OrdinalIgnoreCase));

            if (string.IsNullOrWhiteSpace(intervalUnit))
            {
                throw new ArgumentException("Invalid type of interval (unit) passed to INTERVAL: " + datePart);
            }

            // Example: date d, part "Days" and value 3 give d + INTERVAL '3 days'.
            return $@"{date} + INTERVAL '{datePartValue} {intervalUnit}'";
        }

        public override string GetTrimFunction(string input)
        {
            return "TRIM(" + input + ")";
        }

        public override string GetRegexFunction(string input, string regex)
        {
            // ~ is a case-sensitive match. A pattern already in single quotes is used as is;
            // otherwise its quotes are doubled and it is wrapped.
            return $"{input} ~ {(regex.StartsWith('\'') && regex.EndsWith('\'') ? regex : $"'{regex.Replace("'", "''")}'")}";
        }

        public override string GetRegexNotFunction(string input, string regex)
        {
            return $"{input} !~ {(regex.StartsWith('\'') && regex.EndsWith('\'') ? regex : $"'{regex.Replace("'", "''")}'")}";
        }

        public override string FormatRegex(string regexPattern)
        {
            // Example: \bfoo\b becomes \yfoo\y.
            return regexPattern.Replace("\\b", "\\y");
        }

        public override string GetSubstringFunctionName()
        {
            return "SUBSTR";
        }

        public override string GetStringFieldName(string fieldName)
        {
            // The :: TEXT cast lets the substring and length work on non-text columns. The value
            // is cut to 250 characters, with '...' appended when it is longer.
            return $@"CONCAT (
                {GetSubstringFunctionName()}({GetFieldName(fieldName)} :: TEXT, 1, 250),
                CASE
                    WHEN {GetLengthFunctionName()}({GetFieldName(fieldName)} :: TEXT) > 250
                        THEN '...'
                    ELSE ''
                END
                ) AS {GetFieldName(fieldName)}";
        }

        public override string ConvertToComparableToDateInStringFormat(string input)
        {
            // Reduces the expression to a date for comparisons.
            return $"DATE({input})";
        }
    }
}
