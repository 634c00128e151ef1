/*
 * Rewrites every brivitro.convert_to_comparable_to_date_in_string_format call in a rule's text
 * into the engine's own expression, which IQueryBuilderHelpers builds from the call's argument
 * text. All matches are found on the incoming text first and then replaced one at a time. A helper
 * failure on one call is recorded as an error and the loop goes on to the next call. If the
 * function name is still present afterwards, an error is added, but Data always carries the
 * rewritten text.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors
{
    /// <summary>
    /// Replaces each brivitro.convert_to_comparable_to_date_in_string_format(x) with the engine's
    /// expression. The input group tracks nested parentheses, so x may hold a parenthesised call.
    /// </summary>
    public sealed class ConvertToComparableToDateInStringFormatFunctionProcessor : IInstanceQueryFunctionProcessor
    {
        public string FunctionName => "brivitro.convert_to_comparable_to_date_in_string_format";

        public Result<string?> Process(string? ruleDefinition,
                                      IQueryBuilderHelpers queryBuilderHelpers)
        {
            if (ruleDefinition?.Contains(FunctionName) != true)
            {
                return Result.Success(ruleDefinition);
            }

            var result = new Result<string?>();
            // The balancing group pushes on each ( and pops on each ), and (?(open)(?!)) fails
            // unless every push was popped, so the final \) is the call's own closing parenthesis
            // and the input keeps its inner calls whole.
            var matches = Regex.Matches(ruleDefinition, @"brivitro\.convert_to_comparable_to_date_in_string_format\((?<input>(?:[^()]|(?<open>\()|(?<-open>\)))*(?(open)(?!)))\)");

            foreach (Match match in matches)
            {
                try
                {
                    var input = match.Groups["input"].Value;
                    var replacement = queryBuilderHelpers.ConvertToComparableToDateInStringFormat(input);
                    // Replace swaps every copy of the same call text, so a later duplicate match
                    // finds nothing left and changes nothing.
                    ruleDefinition = ruleDefinition.Replace(match.Value, replacement);
                }
                catch (Exception ex)
                {
                    result.AddError(ex.Message);
                }
            }

            // A call whose parentheses never balance does not match the pattern, so it is caught
            // and reported here.
            if (ruleDefinition.Contains(FunctionName))
            {
                result.AddError($"The {FunctionName} function was not parsed correctly in the rule:\r\n{ruleDefinition}");
            }

            result.Data = ruleDefinition;
            return result;
        }
    }
}
