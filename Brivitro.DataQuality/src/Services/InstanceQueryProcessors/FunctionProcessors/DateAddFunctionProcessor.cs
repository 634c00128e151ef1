/*
 * Rewrites each brivitro.date_add(date, part, n) call into the engine's date-add expression from
 * GetDateAddFunction. The date and part texts are passed unchanged, and n is passed as a signed
 * int. Matches come from the original text and are replaced in turn, and a failure on one call is
 * collected as an error without stopping the loop. Any call name still present afterwards is
 * reported, and Data holds the rewritten text either way.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;
using System.Reflection.PortableExecutable;
using System.Text.RegularExpressions;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors
{
    /// <summary>
    /// Rewrites brivitro.date_add(date, part, n) through the engine helper. The groups need
    /// ", " separators, and n must be an integer, which may be negative.
    /// </summary>
    public sealed class DateAddFunctionProcessor : IInstanceQueryFunctionProcessor
    {
        public string FunctionName => "brivitro.date_add";

        public Result<string?> Process(string? ruleDefinition,
                                      IQueryBuilderHelpers queryBuilderHelpers)
        {
            if (ruleDefinition?.Contains(FunctionName) != true)
            {
                return Result.Success(ruleDefinition);
            }

            var result = new Result<string?>();
            // The date group takes the shortest text that lets the rest match, so it may contain
            // commas as long as the part has none and the last argument is digits. In
            // brivitro.date_add(f(a, b), day, 1), date is f(a, b), part is day and value is 1.
            var matches = Regex.Matches(ruleDefinition, @"brivitro\.date_add\((?<date>.+?), (?<datepart>[^,]+), (?<minus>-?)(?<value>\d+)\)");

            foreach (Match match in matches)
            {
                try
                {
                    var strValue = match.Groups["value"].Value;

                    // The value group holds digits only, so parsing fails only when the number is
                    // too large for an int.
                    if (!int.TryParse(strValue, out int value))
                    {
                        result.AddError(null, $"The value part ({strValue}) in brivitro.date_add() function is not a number.");
                    }

                    // The minus group is part of the pattern, so it is always found, and its Value
                    // is either "-" or empty. For -3, the parsed 3 becomes -3.
                    var minus = match.Groups.Cast<Group>().FirstOrDefault(group => group.Name == "minus");

                    if (minus is not null && minus.Value == "-")
                    {
                        value = -value;
                    }

                    var replacement = queryBuilderHelpers.GetDateAddFunction(match.Groups["date"].Value, match.Groups["datepart"].Value, value);
                    ruleDefinition = ruleDefinition.Replace(match.Value, replacement);
                }
                catch (Exception ex)
                {
                    result.AddError(ex.Message);
                }
            }

            // Calls without the exact ", " separators, or with a non-integer last argument, do not
            // match and are reported here.
            if (ruleDefinition.Contains(FunctionName))
            {
                result.AddError($"The {FunctionName} function was not parsed correctly in the rule:\r\n{ruleDefinition}");
            }

            result.Data = ruleDefinition;
            return result;
        }
    }
}
