/*
 * Oracle dialect. Identifiers go in double quotes, and the row limit is a ROWNUM predicate rather
 * than a trailing clause. Date arithmetic uses INTERVAL literals, with weeks turned into days
 * first. Sampling uses SAMPLE with a percent strictly between 0 and 100, and the inherited
 * truncation expression uses SUBSTR and LENGTH.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Brivitro.DataSources.QueryBuilders
{
    public class OracleQueryBuilderHelpers : QueryBuilderHelpersBase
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
            // Always returns a condition, "1 = 1" when there is no limit, so the result can sit in
            // a WHERE clause either way.
            return maxResults.HasValue
                ? $"ROWNUM <= {maxResults}"
                : "1 = 1";
        }

        public override string GetLengthFunctionName()
        {
            return "LENGTH";
        }

        public override string GetNowFunction()
        {
            return "SYSDATE";
        }

        public override string GetCurrentUser()
        {
            return "USER";
        }

        public override string GetEmptyStringFunction(string input)
        {
            return "NULLIF(TRIM(" + input + "), \'\') IS NULL";
        }

        public override string GetConcatenateFunction(params string[] inputs)
        {
            // Joins with the || operator. An empty input list yields an empty string.
            return string.Join(" || ", inputs) ?? "";
        }

        public override string GetJsonValidationFunction(string input)
        {
            // Maps the IS JSON test to 1 or 0.
            return "CASE WHEN " + input + " IS JSON THEN 1 ELSE 0 END";
        }

        public override string GetDateAddFunction(string date, string datePart, int datePartValue)
        {
            // The unit list below has no week, so 2 weeks becomes 14 days before the lookup.
            if (datePart.Equals("WEEK", StringComparison.OrdinalIgnoreCase))
            {
                datePart = "DAY";
                datePartValue = datePartValue * 7;
            }

            // Case-insensitive match against the allowed units. The match returns the array's
            // uppercase spelling.
            string intervalUnit = new[] { "SECOND", "MINUTE", "HOUR", "DAY", "MONTH", "YEAR" }
                .FirstOrDefault(part => part.Equals(datePart, StringComparison.OrdinalIgnoreCase));

            if (string.IsNullOrWhiteSpace(intervalUnit))
            {
                throw new ArgumentException("Invalid type of interval (unit) passed to INTERVAL: " + datePart);
            }

            // Example: date d, part "week" and value 2 give d + INTERVAL '14' DAY(9). The (9) sets
            // the leading-field precision so large counts fit.
            return $@"{date} + INTERVAL '{datePartValue}' {intervalUnit}(9)";
        }

        public override string GetTrimFunction(string input)
        {
            return "TRIM(" + input + ")";
        }

        public override string GetRegexFunction(string input, string regex)
        {
            // A pattern already in single quotes is used as is; otherwise its quotes are doubled
            // and it is wrapped. The 'c' flag makes REGEXP_LIKE case-sensitive.
            return $"REGEXP_LIKE({input}, {(regex.StartsWith('\'') && regex.EndsWith('\'') ? regex : $"'{regex.Replace("'", "''")}'")}, 'c')";
        }

        public override string GetRegexNotFunction(string input, string regex)
        {
            return $"NOT REGEXP_LIKE({input}, {(regex.StartsWith('\'') && regex.EndsWith('\'') ? regex : $"'{regex.Replace("'", "''")}'")}, 'c')";
        }

        public override string FormatRegex(string regexPattern)
        {
            // Patterns pass through unchanged.
            return regexPattern;
        }
        public override string GetSubstringFunctionName()
        {
            // Used by the inherited GetStringFieldName and GetSubstringFunction.
            return "SUBSTR";
        }

        public override string GetTableSample(double tableSamplePercent, bool objectIsView, int? maxResults, bool objectIsExternalTable = false, bool isServerlessPoolType = false)
        {
            // Both bounds are exclusive. A value of 0 or 100, or anything outside that range,
            // yields no clause, so 100 reads the whole table.
            if (tableSamplePercent <= 0 || tableSamplePercent >= 100)
            {
                return string.Empty;
            }

            // Writes six decimals in invariant culture: 0.5 gives SAMPLE(0.500000).
            return $"SAMPLE({tableSamplePercent.ToString("F6", CultureInfo.InvariantCulture)})";
        }

        public override string ConvertToComparableToDateInStringFormat(string input)
        {
            // Formats the date as YYYY-MM-DD text so it compares against date strings.
            return $@"TO_CHAR({input}, 'YYYY-MM-DD')";
        }
    }
}
