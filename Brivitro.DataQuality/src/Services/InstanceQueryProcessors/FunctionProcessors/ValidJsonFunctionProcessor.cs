/*
 * Rewrites each brivitro.valid_json(...) call into the dialect's JSON validation expression from
 * the helpers. Per-match exceptions become errors, and any call left in the text is reported. The
 * rewritten definition is returned as Data regardless.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System.Text.RegularExpressions;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors;

public sealed class ValidJsonFunctionProcessor : IInstanceQueryFunctionProcessor
{
    public string FunctionName => "brivitro.valid_json";

    public Result<string> Process(string? ruleDefinition, IQueryBuilderHelpers queryBuilderHelpers)
    {
        if (ruleDefinition?.Contains(FunctionName) != true)
        {
            // A null definition, or one without the call, is returned unchanged as a success.
            return Result.Success(ruleDefinition!);
        }

        Result<string> result = new();
        // The input group tracks nested parentheses, so a nested call passes the whole balanced
        // argument up to the matching closing parenthesis.
        string pattern = @"brivitro\.valid_json\((?<input>(?:[^()]|(?<open>\()|(?<-open>\)))*(?(open)(?!)))\)";
        // The final conditional rejects a match while an opening parenthesis is still unclosed.
        // "brivitro.valid_json(a(b)c)" gives the input "a(b)c", but "brivitro.valid_json(f(x)"
        // does not match at all.
        MatchCollection matches = Regex.Matches(ruleDefinition, pattern);

        foreach (Match match in matches)
        {
            try
            {
                string input = match.Groups["input"].Value;
                string replacement = queryBuilderHelpers.GetJsonValidationFunction(input);

                ruleDefinition = ruleDefinition.Replace(match.Value, replacement);
            }
            catch (Exception ex)
            {
                result.AddError(ex.Message);
            }
        }

        // An unbalanced call left unmatched above remains in the text and is reported here with
        // the full definition.
        if (ruleDefinition.Contains(FunctionName))
        {
            result.AddError($"The {FunctionName} function was not parsed correctly in the rule:\r\n{ruleDefinition}");
        }

        result.Data = ruleDefinition;
        return result;
    }
}
