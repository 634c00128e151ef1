using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System.Text.RegularExpressions;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors;

public sealed class RegexNotFunctionProcessor : IInstanceQueryFunctionProcessor
{
    public string FunctionName => "brivitro.regex_not";

    public Result<string> Process(string? ruleDefinition, IQueryBuilderHelpers queryBuilderHelpers)
    {
        // Without the function name the rule is returned unchanged, including null, which then
        // reaches the caller as a success.
        if (ruleDefinition?.Contains(FunctionName) != true)
        {
            return Result.Success(ruleDefinition!);
        }

        Result<string> result = new();

        // The column and the quoted pattern must be separated by exactly one comma and one space;
        // the pattern is read as one SQL literal, doubled quotes included.
        string pattern = @"brivitro\.regex_not\((?<col>.*?), (?<pattern>'(?:[^']|'')*')\)";

        MatchCollection matches = Regex.Matches(ruleDefinition, pattern);

        foreach (Match match in matches)
        {
            try
            {
                string regexPattern = queryBuilderHelpers.FormatRegex(match.Groups["pattern"].Value);
                string regexNotFunction = queryBuilderHelpers.GetRegexNotFunction(match.Groups["col"].Value, regexPattern);

                // Replace swaps every identical call at once, so a later duplicate match finds
                // nothing left to replace.
                ruleDefinition = ruleDefinition.Replace(match.Value, regexNotFunction);
            }
            catch (Exception ex)
            {
                result.AddError(ex.Message);
            }
        }

        // Additional check if all patterns were parsed
        if (ruleDefinition.Contains(FunctionName))
        {
            result.AddError($"The {FunctionName} function was not parsed correctly in the rule:\r\n{ruleDefinition}");
        }

        result.Data = ruleDefinition;
        return result;
    }
}
