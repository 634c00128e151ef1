/*
 * Default dialect behind most helpers. Identifiers go in backticks, string literals get doubled
 * single quotes, and the length, substring and cast names follow SQL Server-style SQL. Most
 * function builders return an empty string here, so a dialect that does not override one emits
 * nothing for it. The truncation builders call the virtual name methods, so a subclass changes
 * their output by overriding just the length, substring, cast or varchar-type method.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataSources.QueryBuilders
{
    public class QueryBuilderHelpersBase : IQueryBuilderHelpers
    {
        /// <summary>
        /// Settable here, unlike the BigQuery helper, where it is fixed at false.
        /// </summary>
        public bool UseBrivitroCLRAssembly { get; set; }

        public virtual string GetFieldName(string fieldName)
        {
            return "`" + fieldName?.Replace("`", "``") + "`";
        }

        public virtual string GetStringValue(string stringValue)
        {
            // Example: it's becomes 'it''s', and null yields ''.
            return "'" + stringValue?.Replace("'", "''") + "'";
        }

        public virtual string GetObjectName(string objectSchema, string objectName)
        {
            // Joins schema and name as given, without quoting. With no schema, a null name yields
            // an empty string.
            return !string.IsNullOrEmpty(objectSchema)
                ? objectSchema + "." + objectName
                : objectName ?? "";
        }

        public virtual string GetMaxResultsQueryPart(int? maxResults)
        {
            // No limit clause by default.
            return string.Empty;
        }

        public virtual string GetStringFieldName(string fieldName)
        {
            // Example for name: CONCAT(SUBSTRING(`name`, 1, 250), CASE WHEN LEN(`name`) > 250 THEN
            // '...' ELSE '' END) AS `name`. Values over 250 characters show their first 250 plus
            // '...'.
            return $@"CONCAT (
                {GetSubstringFunctionName()}({GetFieldName(fieldName)}, 1, 250),
                CASE
                    WHEN {GetLengthFunctionName()}({GetFieldName(fieldName)}) > 250
                        THEN '...'
                    ELSE ''
                END
                ) AS {GetFieldName(fieldName)}";
        }

        public virtual string GetStringFieldNameConverted(string fieldName)
        {
            // Same truncation, but the column is first cast to text, as in TRY_CAST(`x` AS
            // NVARCHAR(MAX)), so non-text columns can be shown.
            return $@"CONCAT (
                {GetSubstringFunctionName()}({GetTryCastFunctionName()}({GetFieldName(fieldName)} {GetASVarcharFunctionName()}), 1, 250),
                CASE
                    WHEN {GetLengthFunctionName()}({GetTryCastFunctionName()}({GetFieldName(fieldName)} {GetASVarcharFunctionName()})) > 250
                        THEN '...'
                    ELSE ''
                END
                ) AS {GetFieldName(fieldName)}";
        }

        public virtual string GetLengthFunctionName()
        {
            return "LEN";
        }

        public virtual string GetSubstringFunctionName()
        {
            return "SUBSTRING";
        }

        public virtual string GetTryCastFunctionName()
        {
            return "TRY_CAST";
        }
        public virtual string GetASVarcharFunctionName()
        {
            return "AS NVARCHAR(MAX)";
        }

        /// <summary>
        /// No sampling by default; dialects that sample override this.
        /// </summary>
        public virtual string GetTableSample(double tableSamplePercent, bool objectIsView, int? maxResults, bool objectIsExternalTable = false, bool isServerlessPoolType = false)
        {
            return string.Empty;
        }

        public virtual string GetNowFunction()
        {
            // When one of these defaults returns an empty string, the caller receives no SQL for
            // that function.
            return string.Empty;
        }

        public virtual string GetCurrentUser()
        {
            return string.Empty;
        }

        public virtual string GetEmptyStringFunction(string input)
        {
            return string.Empty;
        }

        public virtual string GetConcatenateFunction(params string[] inputs)
        {
            return string.Empty;
        }

        public virtual string GetJsonValidationFunction(string input)
        {
            return string.Empty;
        }

        public virtual string GetUpperFunction(string input)
        {
            // UPPER and LOWER are shared by every dialect derived from this class that does not
            // override them.
            return $"UPPER({input})";
        }

        public virtual string GetLowerFunction(string input)
        {
            return $"LOWER({input})";
        }

        public virtual string GetDateAddFunction(string date, string datePart, int datePartValue)
        {
            return string.Empty;
        }

        public virtual string GetTrimFunction(string input)
        {
            return string.Empty;
        }

        public virtual string GetSubstringFunction(string input, int start, int length)
        {
            // Example: input x, start 1 and length 5 give SUBSTRING(x, 1, 5), or SUBSTR where a
            // dialect overrides the name.
            return $@"{GetSubstringFunctionName()}({input}, {start}, {length})";
        }

        public virtual string GetRegexFunction(string input, string regex)
        {
            return string.Empty;
        }

        public virtual string GetRegexNotFunction(string input, string regex)
        {
            return string.Empty;
        }

        public virtual string FormatRegex(string regexPattern)
        {
            // The pattern and the input expression are returned unchanged unless a dialect
            // overrides these.
            return regexPattern;
        }

        public virtual string ConvertToComparableToDateInStringFormat(string input)
        {
            return input;
        }
    }
}
