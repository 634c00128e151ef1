/*
 * Declares the per-dialect contract that query builders use to get SQL text fragments as strings:
 * quoted object and field names, function calls wrapped around caller-supplied expressions,
 * row-limit clauses and sampling clauses. Each method returns text to be spliced into a larger
 * query, so dialect differences stay in the implementations.
 */
namespace Brivitro.DataSources.QueryBuilders.Interfaces;

public interface IQueryBuilderHelpers
{
    /// <summary>
    /// When false, the SQL Server implementation throws NotImplementedException from both regex
    /// methods instead of returning a predicate.
    /// </summary>
    bool UseBrivitroCLRAssembly { get; }

    string GetNowFunction();
    string GetCurrentUser();
    string GetEmptyStringFunction(string input);
    string GetJsonValidationFunction(string input);
    string GetUpperFunction(string input);
    string GetLowerFunction(string input);
    string GetDateAddFunction(string date, string datePart, int value);
    string GetTrimFunction(string input);
    string GetSubstringFunction(string input, int start, int length);
    string GetRegexFunction(string input, string regex);
    string GetRegexNotFunction(string input, string regex);
    string ConvertToComparableToDateInStringFormat(string input);
    string GetObjectName(string objectSchema, string objectName);
    string GetFieldName(string fieldName);
    string GetLengthFunctionName();
    string FormatRegex(string regexPattern);
    /// <summary>
    /// The shown implementations return an empty string when objectIsView is true.
    /// </summary>
    string GetTableSample(double tableSamplePercent, bool objectIsView, int? maxResults, bool objectIsExternalTable = false, bool isServerlessPoolType = false);
    string GetConcatenateFunction(params string[] inputs);
    string GetMaxResultsQueryPart(int? maxResults);
    string GetTryCastFunctionName();
    string GetStringValue(string stringValue);
    string GetStringFieldName(string fieldName);
    string GetStringFieldNameConverted(string fieldName);
    string GetASVarcharFunctionName();
}
