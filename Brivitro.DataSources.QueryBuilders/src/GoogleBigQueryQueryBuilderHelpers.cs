/*
 * BigQuery dialect that implements the interface directly instead of inheriting defaults.
 * EscapeQuoted escapes identifiers and literals with a backslash, and they are then wrapped in
 * backticks or single quotes. Limits use LIMIT, long strings are cut to 250 characters, and
 * sampling is a percent TABLESAMPLE SYSTEM. The other interface members throw
 * NotImplementedException, so only naming, quoting, limit, truncation and sampling are usable for
 * this dialect.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using System;

namespace Brivitro.DataSources.QueryBuilders
{
    public class GoogleBigQueryQueryBuilderHelpers : IQueryBuilderHelpers
    {
        /// <summary>
        /// Fixed at false and read-only here, unlike the settable property on the shared base.
        /// </summary>
        public bool UseBrivitroCLRAssembly { get { return false; } }

        public string GetFieldName(string fieldName)
        {
            // Example: a`b becomes `a\`b`.
            return "`" + EscapeQuoted(fieldName, "`") + "`";
        }

        public string GetStringValue(string stringValue)
        {
            // Example: it's becomes 'it\'s'. A null value yields ''.
            return "'" + EscapeQuoted(stringValue, "'") + "'";
        }

        public string GetObjectName(string objectSchema, string objectName)
        {
            if (!string.IsNullOrEmpty(objectSchema))
            {
                // Schema and name are escaped separately. A null objectName contributes nothing
                // between its backticks.
                return $@"`{EscapeQuoted(objectSchema, "`")}`.`{EscapeQuoted(objectName, "`")}`";
            }
            else
            {
                return "`" + EscapeQuoted(objectName, "`") + "`";
            }
        }

        /// <summary>
        /// Backslashes are doubled before quotes are prefixed, because the reverse order would
        /// double the backslash just added. With a backtick quote, a\b` becomes a\\b\`. Null input
        /// returns null.
        /// </summary>
        private static string EscapeQuoted(string value, string quote)
        {
            return value?.Replace("\\", "\\\\").Replace(quote, "\\" + quote);
        }

        public string GetMaxResultsQueryPart(int? maxResults)
        {
            // Example: 100 yields LIMIT 100, and no value yields an empty string.
            return maxResults.HasValue ? $"LIMIT {maxResults}" : string.Empty;
        }

        public string GetStringFieldName(string fieldName)
        {
            // Built from this class's own GetSubstringFunctionName, GetLengthFunctionName and
            // GetFieldName, so changing any of those changes this expression.
            return $@"CONCAT (
                {GetSubstringFunctionName()}({GetFieldName(fieldName)}, 1, 250),
                CASE
                    WHEN {GetLengthFunctionName()}({GetFieldName(fieldName)}) > 250
                        THEN '...'
                    ELSE ''
                END
                ) as {GetFieldName(fieldName)}";
        }

        public string GetLengthFunctionName()
        {
            return "LEN";
        }

        public string GetSubstringFunctionName()
        {
            return "SUBSTRING";
        }

        public string GetTableSample(double tableSamplePercent, bool objectIsView, int? maxResults, bool objectIsExternalTable = false, bool isServerlessPoolType = false)
        {
            // Views get an empty clause. Otherwise the percent uses invariant culture and is
            // padded with spaces on both sides: 2.5 gives " TABLESAMPLE SYSTEM(2.5 PERCENT) ".
            return tableSamplePercent.Equals(null) || objectIsView ? string.Empty : $" TABLESAMPLE SYSTEM({tableSamplePercent.ToString(System.Globalization.CultureInfo.InvariantCulture)} PERCENT) ";
        }

        public string GetNowFunction()
        {
            throw new NotImplementedException();
        }

        public string GetCurrentUser()
        {
            throw new NotImplementedException();
        }

        public string GetEmptyStringFunction(string input)
        {
            throw new NotImplementedException();
        }

        public string GetJsonValidationFunction(string input)
        {
            throw new NotImplementedException();
        }

        public string GetUpperFunction(string input)
        {
            throw new NotImplementedException();
        }

        public string GetLowerFunction(string input)
        {
            throw new NotImplementedException();
        }

        public string GetDateAddFunction(string date, string datePart, int datePartValue)
        {
            throw new NotImplementedException();
        }

        public string GetTrimFunction(string input)
        {
            throw new NotImplementedException();
        }

        public string GetSubstringFunction(string input, int start, int length)
        {
            throw new NotImplementedException();
        }

        public string GetRegexFunction(string input, string regex)
        {
            throw new NotImplementedException();
        }

        public string GetRegexNotFunction(string input, string regex)
        {
            throw new NotImplementedException();
        }

        public string FormatRegex(string regexPattern)
        {
            throw new NotImplementedException();
        }

        public string GetConcatenateFunction(params string[] inputs)
        {
            throw new NotImplementedException();
        }

        public string GetTryCastFunctionName()
        {
            throw new NotImplementedException();
        }

        public string GetStringFieldNameConverted(string fieldName)
        {
            throw new NotImplementedException();
        }

        public string GetASVarcharFunctionName()
        {
            throw new NotImplementedException();
        }

        public string ConvertToComparableToDateInStringFormat(string input)
        {
            throw new NotImplementedException();
        }
    }
}
