/*
 * Emits Vertica fragments: double-quoted identifiers, LIMIT instead of TOP, LENGTH as the length
 * function, and a percentage-based TABLESAMPLE. Members not overridden here come from
 * QueryBuilderHelpersBase.
 */
using System.Globalization;

namespace Brivitro.DataSources.QueryBuilders;

public class VerticaQueryBuilderHelpers : QueryBuilderHelpersBase
{
    public override string GetFieldName(string fieldName)
    {
        return "\"" + fieldName + "\"";
    }

    public override string GetObjectName(string objectSchema, string objectName)
    {
        // ("public", "t") gives "public"."t".
        if (!string.IsNullOrEmpty(objectSchema))
            return $"\"{objectSchema}\".\"{objectName}\"";
        else
            return "\"" + objectName + "\"";
    }

    public override string GetMaxResultsQueryPart(int? maxResults)
    {
        // 50 gives "LIMIT 50"; null gives an empty string.
        if (maxResults != null)
            return $"LIMIT {maxResults}";
        return "";
    }

    public override string GetLengthFunctionName()
    {
        return "LENGTH";
    }

    public override string GetTableSample(double tableSamplePercent, bool objectIsView, int? maxResults, bool objectIsExternalTable = false, bool isServerlessPoolType = false)
    {
        if (objectIsView == false)
            return $"TABLESAMPLE({tableSamplePercent.ToString("F6", CultureInfo.InvariantCulture)})";
        return string.Empty;
    }
}
