/*
 * Rewrites each brivitro.substring(column, start, length) call in a rule definition into the
 * dialect's substring expression from the helpers. Each match is checked and rewritten in turn,
 * with problems collected as errors instead of thrown. If any call is still present afterwards, an
 * error reports the text that was not parsed. The rewritten text is returned as Data even when
 * errors exist.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System.Text.RegularExpressions;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors;

public sealed class SubstringFunctionProcessor : IInstanceQueryFunctionProcessor
{
    public string FunctionName => "brivitro.substring";

    public Result<string> Process(string? ruleDefinition, IQueryBuilderHelpers queryBuilderHelpers)
    {
        // A null definition, or one without the function name, is returned unchanged as a success.
        if (ruleDefinition?.Contains(FunctionName) != true)
        {
            return Result.Success(ruleDefinition!);
        }

        Result<string> result = new();

        // Start and length must be unsigned digit runs, each after ", ", as in
        // "brivitro.substring(name, 2, 5)"; a negative or expression argument is left unmatched.
        string pattern = @"brivitro\.substring\((?<column>.*?), (?<start_pos>\d+), (?<length>\d+)\)";

        MatchCollection matches = Regex.Matches(ruleDefinition, pattern);

        foreach (Match match in matches)
        {
            try
            {
                var startPositionValue = match.Groups["start_pos"].Value;
                // The pattern only captures digits, so parsing can fail only when the number does
                // not fit in an int, for example 99999999999.
                if (!int.TryParse(startPositionValue, out var startPositionParsed))
                {
                    result.AddError($"The start position part ({startPositionValue}) " +
                        $"in {FunctionName} function is not a number.");
                }
                var lengthValue = match.Groups["length"].Value;
                if (!int.TryParse(lengthValue, out var lengthParsed))
                {
                    result.AddError($"The length part ({lengthValue}) " +
                        $"in {FunctionName} function is not a number.");
                }
                var columnValue = match.Groups["column"].Value;
                // The lazy column group can match nothing, as in "brivitro.substring(, 2, 5)",
                // which is reported here.
                if (string.IsNullOrWhiteSpace(columnValue))
                {
                    result.AddError($"The column part ({columnValue}) " +
                        $"in {FunctionName} function is empty.");
                }

                var substringFunction = queryBuilderHelpers.GetSubstringFunction(columnValue, startPositionParsed, lengthParsed);

                // Replace changes every occurrence of the matched text, so a repeated identical
                // call is rewritten on its first match. Later matches of the same text then find
                // nothing to replace.
                ruleDefinition = ruleDefinition.Replace(match.Value, substringFunction);
            }
            catch (Exception ex)
            {
                result.AddError(ex.Message);
            }
        }

        // Additional check if all patterns were parsed
        if (ruleDefinition.Contains(FunctionName))
        {
            // Any leftover call means at least one call was not in the accepted form. The error
            // includes the partly rewritten definition.
            result.AddError($"The {FunctionName} function was not parsed correctly in the rule:\r\n{ruleDefinition}");
        }

        result.Data = ruleDefinition;
        return result;
    }
}
