/*
 * Db2 dialect. Identifiers go in double quotes, row limits use FETCH FIRST, lengths use LENGTH and
 * sampling uses TABLESAMPLE SYSTEM. String truncation passes CODEUNITS32 to the substring call,
 * whose name comes from the base class.
 */
namespace Brivitro.DataSources.QueryBuilders
{
    public class Db2QueryBuilderHelpers : QueryBuilderHelpersBase
    {
        public override string GetStringFieldName(string fieldName)
        {
            var codeUnits32 = "CODEUNITS32";
            // Takes the first 250 characters and appends '...' when the value is longer. The
            // quoted name is reused as the column alias, so the result column keeps its name.
            return $@"CONCAT (
                {GetSubstringFunctionName()}({GetFieldName(fieldName)}, 1, 250, {codeUnits32}),
                CASE
                    WHEN {GetLengthFunctionName()}({GetFieldName(fieldName)}) > 250
                        THEN '...'
                    ELSE ''
                END
                ) as {GetFieldName(fieldName)}";
        }

        public override string GetFieldName(string fieldName)
        {
            // Embedded double quotes are doubled, so my"col becomes "my""col". A null name yields
            // an empty quoted pair.
            return @"""" + fieldName?.Replace("\"", "\"\"") + @"""";
        }

        public override string GetObjectName(string objectSchema, string objectName)
        {
            return !string.IsNullOrEmpty(objectSchema)
                ? $@"""{objectSchema.Replace("\"", "\"\"")}"".""{objectName?.Replace("\"", "\"\"")}"""
                : @"""" + objectName?.Replace("\"", "\"\"") + @"""";
        }

        public override string GetMaxResultsQueryPart(int? maxResults)
        {
            return maxResults.HasValue
                ? $"FETCH FIRST {maxResults} ROWS ONLY"
                : "";
        }

        public override string GetLengthFunctionName()
        {
            return "LENGTH";
        }

        public override string GetTableSample(double tableSamplePercent, bool objectIsView, int? maxResults, bool objectIsExternalTable = false, bool isServerlessPoolType = false)
        {
            // Views get no clause. Otherwise the percent is written with six decimals in invariant
            // culture, so a comma decimal separator never appears: 2.5 becomes TABLESAMPLE
            // SYSTEM(2.500000).
            return objectIsView
                ? string.Empty
                : $"TABLESAMPLE SYSTEM({tableSamplePercent.ToString("F6", System.Globalization.CultureInfo.InvariantCulture)})";
        }
    }
}
