/*
 * Turns each brivitro.length(x) call into the engine's length function name followed by the same
 * argument text. The name comes from GetLengthFunctionName, and the argument is copied as written.
 * Matches come from the original text and are replaced in turn. Errors thrown by the helper are
 * collected per call, a call name still present afterwards is reported, and Data keeps the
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
    /// Maps brivitro.length(x) to the engine's length function name. For example, with LEN it gives
    /// LEN(x). Nested parentheses in x are not supported.
    /// </summary>
    public sealed class LengthFunctionProcessor : IInstanceQueryFunctionProcessor
    {
        public string FunctionName => "brivitro.length";

        public Result<string?> Process(string? ruleDefinition,
                                      IQueryBuilderHelpers queryBuilderHelpers)
        {
            if (ruleDefinition?.Contains(FunctionName) != true)
            {
                return Result.Success(ruleDefinition);
            }

            var result = new Result<string?>();
            // The lazy input group stops at the first ). For brivitro.length(f(x)) with LEN, the
            // input is f(x, the replacement LEN(f(x) adds its own ), and the outer ) stays, giving
            // LEN(f(x)).
            var matches = Regex.Matches(ruleDefinition, @"brivitro\.length\((?<input>.*?)\)");

            foreach (Match match in matches)
            {
                try
                {
                    var input = match.Groups["input"].Value;
                    var replacement = $"{queryBuilderHelpers.GetLengthFunctionName()}({input})";
                    ruleDefinition = ruleDefinition.Replace(match.Value, replacement);
                }
                catch (Exception ex)
                {
                    result.AddError(ex.Message);
                }
            }

            // A call with no ( after the name, or no later ), escapes the pattern and is reported
            // here.
            if (ruleDefinition.Contains(FunctionName))
            {
                result.AddError($"The {FunctionName} function was not parsed correctly in the rule:\r\n{ruleDefinition}");
            }

            result.Data = ruleDefinition;
            return result;
        }
    }
}
