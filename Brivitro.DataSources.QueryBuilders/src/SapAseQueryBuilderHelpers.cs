/*
 * SAP ASE dialect. Names go in square brackets, and the limit is a TOP prefix. Truncated strings
 * are joined with + instead of CONCAT.
 */
namespace Brivitro.DataSources.QueryBuilders
{
    public class SapAseQueryBuilderHelpers : QueryBuilderHelpersBase
    {
        public override string GetFieldName(string fieldName)
        {
            // A closing bracket is doubled, so a]b becomes [a]]b]. The name must not be null,
            // because Replace is called on it directly.
            return $"[{fieldName.Replace("]", "]]")}]";
        }

        public override string GetObjectName(string objectSchema, string objectName)
        {
            return !string.IsNullOrEmpty(objectSchema)
                ? $@"{GetFieldName(objectSchema)}.{GetFieldName(objectName)}"
                : GetFieldName(objectName);
        }

        public override string GetMaxResultsQueryPart(int? maxResults)
        {
            // Emits TOP n for use after SELECT, so 10 gives TOP 10.
            return maxResults.HasValue
                ? $"TOP {maxResults}"
                : "";
        }

        public override string GetStringFieldName(string fieldName)
        {
            // Uses the inherited SUBSTRING and LEN names. The + operator joins the first 250
            // characters with '...' when the value is longer.
            return $@"(
                {GetSubstringFunctionName()}({GetFieldName(fieldName)}, 1, 250) +
                CASE
                    WHEN {GetLengthFunctionName()}({GetFieldName(fieldName)}) > 250
                        THEN '...'
                    ELSE ''
                END
                ) as {GetFieldName(fieldName)}";
        }
    }
}
