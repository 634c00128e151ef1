/*
 * Fills named placeholders in a rule query with the values of rule instance parameters, using one
 * plain text replacement per parameter. An error is recorded for each parameter whose value is
 * empty.
 */
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

/// <summary>
/// Processor that replaces parameters in a rule instance with the given values. Parameter values are provided as a list. 
/// </summary>
public sealed class InstanceQueryParametersProcessor : IInstanceQueryParametersProcessor
{
    /// <summary>
    /// Processes the rule instance.
    /// </summary>
    /// <param name="instanceQuery">Instance query with parameters to process.</param>
    /// <param name="ruleParameters">A list of valid rule parameters used to process the rule instance.</param>
    /// <returns>Object containing the processed rule instance query and potential errors. Otherwise, the original rule is 'processed' and includes the parameters used, unless the definition is null or empty.</returns>
    public Result<string> Process(string instanceQuery, IReadOnlyList<RuleInstanceParameter> ruleParameters)
    {
        // With no query or no parameters nothing is replaced, so any placeholders stay in the text
        // and no error is raised.
        if (string.IsNullOrWhiteSpace(instanceQuery)
            || ruleParameters is null || ruleParameters.Count <= 0)
        {
            return Result.Success(instanceQuery);
        }

        var result = new Result<string>();

        foreach (var ruleParameter in ruleParameters)
        {
            // An empty value is reported but not substituted, so its placeholder stays in the
            // query; the remaining parameters are still processed. A whitespace-only value is not
            // empty and is substituted.
            if (string.IsNullOrEmpty(ruleParameter.Value))
            {
                result.AddError(null, $"Empty value provided for the '{ruleParameter.Name}' parameter.", ErrorLevel.Error);
            }
            else
            {
                // The escaped braces produce '{{ name }}' with single spaces, so parameter 'min'
                // replaces '{{ min }}' but not '{{min}}'. Because replacements run in list order,
                // a value containing another parameter's placeholder is replaced again by a later
                // parameter.
                instanceQuery = instanceQuery
                    .Replace($"{{{{ {ruleParameter.Name} }}}}", ruleParameter.Value);
            }
        }

        result.Data = instanceQuery;

        return result;
    }
}
