/*
 * Rewrites each brivitro.trim(...) call in a rule definition into the dialect's trim expression
 * from the helpers. Exceptions from the helpers are collected as errors for each match. The
 * returned Data holds the rewritten text even when errors were added.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System.Text.RegularExpressions;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors;

public sealed class TrimFunctionProcessor : IInstanceQueryFunctionProcessor
{
    public string FunctionName => "brivitro.trim";

    public Result<string> Process(string? ruleDefinition, IQueryBuilderHelpers queryBuilderHelpers)
    {
        // A null definition, or one without the call, is returned unchanged as a success.
        if (ruleDefinition?.Contains(FunctionName) != true)
        {
            return Result.Success(ruleDefinition!);
        }

        Result<string> result = new();

        // The lazy group ends at the first ")", so a nested call such as "brivitro.trim(f(x))"
        // passes only "f(x" as input.
        string pattern = $@"{Regex.Escape(FunctionName)}\((?<input>.*?)\)";

        MatchCollection matches = Regex.Matches(ruleDefinition, pattern);

        foreach (Match match in matches)
        {
            try
            {
                string input = match.Groups["input"].Value;
                string replacement = queryBuilderHelpers.GetTrimFunction(input);

                // Every identical occurrence of this call text is replaced at once.
                ruleDefinition = ruleDefinition.Replace(match.Value, replacement);
            }
            catch (Exception ex)
            {
                result.AddError(ex.Message);
            }
        }

        // A call left unmatched, such as "brivitro.trim(" with no closing parenthesis, stays in
        // the text and is reported along with the whole definition.
        if (ruleDefinition.Contains(FunctionName))
        {
            result.AddError($"The {FunctionName} function was not parsed correctly in the rule:\r\n{ruleDefinition}");
        }

        result.Data = ruleDefinition;
        return result;
    }
}
