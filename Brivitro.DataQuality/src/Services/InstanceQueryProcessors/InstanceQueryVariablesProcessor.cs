/*
 * Passes a rule query through each registered variable processor in sequence, giving each the
 * previous output and a shared context that holds the column id and the resolved object names.
 * Failures are collected rather than stopping the loop, and the final text is returned with all
 * gathered errors.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Services.InstanceQueryProcessors.VariableProcessors;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Collections.Generic;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

/// <summary>
/// Processor that replaces variables in a rule instance query with their calculated values.
/// </summary>
internal sealed class InstanceQueryVariablesProcessor : IInstanceQueryVariablesProcessor
{
    public InstanceQueryVariablesProcessor(IEnumerable<IInstanceQueryVariableProcessor> variablesProcessors)
    {
        _variablesProcessors = variablesProcessors;
    }

    private readonly IEnumerable<IInstanceQueryVariableProcessor> _variablesProcessors;

    /// <summary>
    /// Processes the rule instance.
    /// </summary>
    /// <param name="instanceQuery">Instance query with variables to process.</param>
    /// <param name="context">Context for variables processing.</param>
    /// <returns>Object containing the processed rule instance query and potential errors. Otherwise, the original rule is 'processed' and includes the variables used, unless the definition is null or empty.</returns>
    public Result<string> Process(string instanceQuery, InstanceQueryVariablesProcessorContext context)
    {
        // A null context throws before the blank-query check, even for empty input.
        ArgumentNullException.ThrowIfNull(context);

        // Blank input returns success without calling any processor.
        if (string.IsNullOrWhiteSpace(instanceQuery))
        {
            return Result.Success(instanceQuery);
        }

        var result = new Result<string>();
        var internalProcessedDefinition = instanceQuery;

        // Processors run in the order of the injected sequence, and each sees the replacements
        // made by earlier ones.
        foreach (var variableProcessor in _variablesProcessors)
        {
            var processResult = variableProcessor.Process(internalProcessedDefinition, context);
            // Output from a failing processor is still carried forward to the next one.
            internalProcessedDefinition = processResult.Data;

            if (processResult.IsFailure)
            {
                result.Errors.AddRange(processResult.Errors);
            }
        }

        result.Data = internalProcessedDefinition;

        return result;
    }
}
