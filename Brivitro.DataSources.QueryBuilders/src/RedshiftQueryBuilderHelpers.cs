/*
 * Redshift dialect. Identifiers and schema-qualified names go in double quotes with embedded
 * quotes doubled, limits use LIMIT and lengths use LENGTH. Everything else, including the
 * truncation expression, comes from the base class.
 */
namespace Brivitro.DataSources.QueryBuilders
{
    public class RedshiftQueryBuilderHelpers : QueryBuilderHelpersBase
    {
        public override string GetFieldName(string fieldName)
        {
            return "\"" + fieldName?.Replace("\"", "\"\"") + "\"";
        }

        public override string GetObjectName(string objectSchema, string objectName)
        {
            // Example: schema s and name t"x give "s"."t""x".
            return !string.IsNullOrEmpty(objectSchema)
                ? $@"""{objectSchema.Replace("\"", "\"\"")}"".""{objectName?.Replace("\"", "\"\"")}"""
                : @"""" + objectName?.Replace("\"", "\"\"") + @"""";
        }

        public override string GetMaxResultsQueryPart(int? maxResults)
        {
            return maxResults.HasValue
                ? $"LIMIT {maxResults}"
                : "";
        }

        public override string GetLengthFunctionName()
        {
            return "LENGTH";
        }

        public override string GetSubstringFunctionName()
        {
            return "SUBSTRING";
        }
    }
}
