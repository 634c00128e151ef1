/*
 * Rewrites each brivitro.empty_string(x) call in a rule into the engine's expression from the
 * helper, returning null or call-free rules unchanged. It replaces each match, records per-call
 * exceptions as errors, and flags any call still left as unparsed.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors
{
    /// <summary>
    /// Replaces each brivitro.empty_string(x) with the engine's empty-string check. The input
    /// group tracks nested parentheses, so x may hold a parenthesised call.
    /// </summary>
    public sealed class EmptyStringFunctionProcessor : IInstanceQueryFunctionProcessor
    {
        public string FunctionName => "brivitro.empty_string";

        public Result<string?> Process(string? ruleDefinition,
                                      IQueryBuilderHelpers queryBuilderHelpers)
        {
            if (ruleDefinition?.Contains(FunctionName) != true)
            {
                return Result.Success(ruleDefinition);
            }

            var result = new Result<string?>();
            // The open group pushes on each '(' and pops on each ')', and (?(open)(?!)) fails if
            // any stay open, so empty_string(trim(a)) gives input trim(a).
            var matches = Regex.Matches(ruleDefinition, @"brivitro\.empty_string\((?<input>(?:[^()]|(?<open>\()|(?<-open>\)))*(?(open)(?!)))\)");

            // Matches never overlap, so a call nested inside x reaches the helper as part of input
            // instead of being matched on its own.
            foreach (Match match in matches)
            {
                try
                {
                    var input = match.Groups["input"].Value;
                    var replacement = queryBuilderHelpers.GetEmptyStringFunction(input);
                    ruleDefinition = ruleDefinition.Replace(match.Value, replacement);
                }
                catch (Exception ex)
                {
                    // A failed call keeps its original text, so the leftover check below reports
                    // it as well.
                    result.AddError(ex.Message);
                }
            }

            if (ruleDefinition.Contains(FunctionName))
            {
                result.AddError($"The {FunctionName} function was not parsed correctly in the rule:\r\n{ruleDefinition}");
            }

            result.Data = ruleDefinition;
            return result;
        }
    }
}
