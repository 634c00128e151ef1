/*
 * Rewrites each brivitro.regex(col, 'pattern') call into the engine's regex test. The quoted
 * pattern is first adapted by FormatRegex, and GetRegexFunction then combines it with the column
 * text. Failures are collected per call while the loop continues. Any brivitro.regex( left
 * afterwards is reported, and Data holds the rewritten text.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors
{
    /// <summary>
    /// Matches "brivitro.regex(" with the parenthesis so that brivitro.regex_not is not caught. Needs
    /// "col, 'pattern'" with one space after the comma.
    /// </summary>
    public sealed class RegexFunctionProcessor : IInstanceQueryFunctionProcessor
    {
        public string FunctionName => "brivitro.regex";

        public Result<string?> Process(string? ruleDefinition,
                                      IQueryBuilderHelpers queryBuilderHelpers)
        {
            if (ruleDefinition?.Contains($"{FunctionName}(") != true)
            {
                return Result.Success(ruleDefinition);
            }

            var result = new Result<string?>();
            // The pattern group is a single-quoted SQL literal where '' stands for one quote, kept
            // with its quotes. For brivitro.regex(name, 'a''b'), col is name and pattern is
            // 'a''b'.
            var matches = Regex.Matches(ruleDefinition, @"brivitro\.regex\((?<col>.*?), (?<pattern>'(?:[^']|'')*')\)");

            foreach (Match match in matches)
            {
                try
                {
                    var pattern = queryBuilderHelpers.FormatRegex(match.Groups["pattern"].Value);
                    var replacement = queryBuilderHelpers.GetRegexFunction(match.Groups["col"].Value, pattern);
                    ruleDefinition = ruleDefinition.Replace(match.Value, replacement);
                }
                catch (Exception ex)
                {
                    result.AddError(ex.Message);
                }
            }

            // The check includes the (, so brivitro.regex_not calls left in the text are not
            // counted as unparsed.
            if (ruleDefinition.Contains($"{FunctionName}("))
            {
                result.AddError($"The {FunctionName} function was not parsed correctly in the rule:\r\n{ruleDefinition}");
            }

            result.Data = ruleDefinition;
            return result;
        }
    }
}
