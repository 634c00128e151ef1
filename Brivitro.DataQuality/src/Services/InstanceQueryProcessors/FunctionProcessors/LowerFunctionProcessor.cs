/*
 * Replaces each brivitro.lower(x) call with the expression that GetLowerFunction builds from the
 * argument text. Matches are taken from the incoming text and replaced one by one. A helper
 * exception on one call becomes an error while the others are still processed. The returned Data
 * is the rewritten text even when errors were added.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors
{
    /// <summary>
    /// Replaces each brivitro.lower(x) with the engine's lowercase expression. Any call left
    /// afterwards is reported as not parsed.
    /// </summary>
    public sealed class LowerFunctionProcessor : IInstanceQueryFunctionProcessor
    {
        public string FunctionName => "brivitro.lower";

        public Result<string?> Process(string? ruleDefinition,
                                      IQueryBuilderHelpers queryBuilderHelpers)
        {
            if (ruleDefinition?.Contains(FunctionName) != true)
            {
                return Result.Success(ruleDefinition);
            }

            var result = new Result<string?>();
            // The lazy input group ends at the first ), so for brivitro.lower(f(x)) the helper
            // receives f(x and the outer ) remains after the replacement.
            var matches = Regex.Matches(ruleDefinition, @"brivitro\.lower\((?<input>.*?)\)");

            foreach (Match match in matches)
            {
                try
                {
                    var input = match.Groups["input"].Value;
                    var replacement = queryBuilderHelpers.GetLowerFunction(input);
                    // String.Replace swaps every identical copy of the call at once, so a repeated
                    // call is translated by its first match.
                    ruleDefinition = ruleDefinition.Replace(match.Value, replacement);
                }
                catch (Exception ex)
                {
                    result.AddError(ex.Message);
                }
            }

            // A call with no closing ) does not match the pattern and is caught by this check.
            if (ruleDefinition.Contains(FunctionName))
            {
                result.AddError($"The {FunctionName} function was not parsed correctly in the rule:\r\n{ruleDefinition}");
            }

            result.Data = ruleDefinition;
            return result;
        }
    }
}
