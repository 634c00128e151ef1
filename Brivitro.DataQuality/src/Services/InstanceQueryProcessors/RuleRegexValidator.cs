/*
 * Checks that a rule's definition is a valid .NET regex by running it once against an empty
 * string. It returns the pattern unchanged on success, or an error naming the rule.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Text.RegularExpressions;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors
{
    public sealed class RuleRegexValidator : IRuleRegexValidator
    {
        public Result<string?> Validate(InstanceQueryProcessingDefinitionInfo ruleInfo)
        {
            var regex = ruleInfo.RuleDefinition;

            try
            {
                Regex.Match("", regex);
            }
            catch (ArgumentException)
            {
                // A null pattern throws ArgumentNullException, which derives from
                // ArgumentException, so it is reported the same way.
                return Result.Error<string?>($"The regex ('{regex}') in the '{ruleInfo.RuleName}' rule definition is incorrect");
            }

            return Result.Success(regex);
        }
    }
}
