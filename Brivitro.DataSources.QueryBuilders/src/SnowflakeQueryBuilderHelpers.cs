/*
 * Snowflake dialect. Identifiers go in double quotes, with static helpers for two- and three-part
 * names. Limits use TOP, and date arithmetic uses DATEADD with a whitelisted unit. Sampling is by
 * row count rather than percent, and JSON validity is derived from CHECK_JSON. Regex patterns have
 * their backslashes doubled for use inside string literals.
 */
using System;
using System.Linq;

namespace Brivitro.DataSources.QueryBuilders
{
    public class SnowflakeQueryBuilderHelpers : QueryBuilderHelpersBase
    {

        /// <summary>
        /// Static so the quoting can be used without an instance. The instance GetObjectName
        /// delegates here.
        /// </summary>
        public static string GetObjectNameFormatted(string objectSchema, string objectName)
        {
            return !string.IsNullOrEmpty(objectSchema)
                ? $@"""{objectSchema.Replace("\"", "\"\"")}"".""{objectName?.Replace("\"", "\"\"")}"""
                :  @"""" + objectName?.Replace("\"", "\"\"") + @"""";
        }

        /// <summary>
        /// The database is used only when a schema is present. Database d, schema s and name t give
        /// "d"."s"."t"; with no schema the result is just "t", even if a database is given.
        /// </summary>
        public static string GetObjectName(string objectDatabase, string objectSchema, string objectName)
        {
            return !string.IsNullOrEmpty(objectSchema)
                ? (!string.IsNullOrEmpty(objectDatabase)
                    ? $@"""{objectDatabase.Replace("\"", "\"\"")}"".""{objectSchema.Replace("\"", "\"\"")}"".""{objectName?.Replace("\"", "\"\"")}"""
                    : $@"""{objectSchema.Replace("\"", "\"\"")}"".""{objectName?.Replace("\"", "\"\"")}""")
                : @"""" + objectName?.Replace("\"", "\"\"") + @"""";
        }

        public override string GetFieldName(string fieldName)
        {
            // Embedded double quotes are doubled. A null name yields "".
            return @"""" + fieldName?.Replace("\"", "\"\"") + @"""";
        }
        public override string GetObjectName(string objectSchema, string objectName)
        {
            return GetObjectNameFormatted(objectSchema, objectName);
        }

        public override string GetMaxResultsQueryPart(int? maxResults)
        {
            // Emits TOP n, so 50 gives TOP 50.
            return maxResults.HasValue
                ? $"TOP {maxResults}"
                : string.Empty;
        }

        public override string GetNowFunction()
        {
            return "CURRENT_TIMESTAMP";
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
            return "CONCAT(" + string.Join(", ", inputs) + ")";
        }

        public override string GetJsonValidationFunction(string input)
        {
            // COALESCE turns a NULL result into 'OK'. Both a NULL and an 'OK' result therefore
            // give 1, and any other result gives 0.
            return "CASE COALESCE(CHECK_JSON(" + input + "), 'OK') WHEN 'OK' THEN 1 ELSE 0 END";
        }

        public override string GetDateAddFunction(string date, string datePart, int datePartValue)
        {
            // Case-insensitive match against Snowflake date and time parts and their aliases. The
            // match keeps the array's spelling. No match, including null, is rejected below.
            string intervalUnit = new[]
            {
                "year", "y", "yy", "yyy", "yyyy", "yr", "years", "yrs", "month", "mm", "mon", "mons", "months", "day", "d", "dd", "days", "dayofmonth", "week", "w", "wk", "weekofyear", "woy", "wy",
                "quarter", "q", "qtr", "qtrs", "quarters", "hour", "h", "hh", "hr", "hours", "hrs", "minute", "m", "mi", "min", "minutes", "mins", "second", "s", "sec", "seconds", "secs",
                "millisecond", "ms", "msec", "milliseconds", "microsecond", "us", "usec", "microseconds", "nanosecond", "ns", "nsec", "nanosec", "nsecond", "nanoseconds", "nanosecs", "nseconds"
            }.FirstOrDefault(part => part.Equals(datePart, StringComparison.OrdinalIgnoreCase));

            if (string.IsNullOrWhiteSpace(intervalUnit))
            {
                throw new ArgumentException("Invalid date or time part passed to DATEADD: " + datePart);
            }

            // Example: date d, part "Week" and value 2 give DATEADD(week, 2, d).
            return $@"DATEADD({intervalUnit}, {datePartValue}, {date})";
        }

        public override string GetTrimFunction(string input)
        {
            return "TRIM(" + input + ")";
        }

        public override string GetRegexFunction(string input, string regex)
        {
            // A pattern already in single quotes is used as is; otherwise its quotes are doubled
            // and it is wrapped. The 'c' flag makes the match case-sensitive.
            return $"REGEXP_LIKE({input}, {(regex.StartsWith('\'') && regex.EndsWith('\'') ? regex : $"'{regex.Replace("'", "''")}'")}, 'c')";
        }

        public override string GetRegexNotFunction(string input, string regex)
        {
            return $"NOT REGEXP_LIKE({input}, {(regex.StartsWith('\'') && regex.EndsWith('\'') ? regex : $"'{regex.Replace("'", "''")}'")}, 'c')";
        }

        public override string GetTableSample(double tableSamplePercent, bool objectIsView, int? maxResults, bool objectIsExternalTable = false, bool isServerlessPoolType = false)
        {
            // The percent argument is ignored. With no row limit this emits TABLESAMPLE (100).
            // Otherwise it samples that many rows: 500 gives TABLESAMPLE (500 ROWS).
            return $@"TABLESAMPLE {(!maxResults.HasValue ? "(100)" : $"({maxResults} ROWS)")}";
        }

        public override string FormatRegex(string regexPattern)
        {
            // Example: \d+ becomes \\d+.
            return regexPattern.Replace("\\", "\\\\");
        }

        public override string ConvertToComparableToDateInStringFormat(string input)
        {
            // Converts the expression to a date for comparisons.
            return $@"TO_DATE({input})";
        }
    }
}
