/*
 * Runs a rule query through every registered function processor in turn, giving each the text the
 * previous one produced. Errors are gathered without stopping the loop. After all processors have
 * run, the text is scanned for remaining brivitro. calls whose names match no processor, and these
 * are reported as one error. The injected processors serve both as the substitution chain and as
 * the list of known function names.
 */
using Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;


namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

/// <summary>
/// Processor that replaces result returned by all known Custom Functions (in form of brivitro.function_name parameters) with calculated values.
/// </summary>
public sealed class InstanceQueryFunctionsProcessor : IInstanceQueryFunctionsProcessor
{
    public InstanceQueryFunctionsProcessor(IEnumerable<IInstanceQueryFunctionProcessor> functionProcessors)
    {
        _functionProcessors = functionProcessors;
    }

    private readonly IEnumerable<IInstanceQueryFunctionProcessor> _functionProcessors;

    /// <summary>
    /// Processes the rule instance.
    /// </summary>
    /// <param name="instanceQuery">Instance query with function tokens to process.</param>
    /// <param name="queryBuilderHelpers">Query builder helpers to build a list of functions.</param>
    /// <returns>Object containing the processed rule instance query and potential errors. Otherwise, the original rule is 'processed' and includes the functions used, unless the definition is null or empty.</returns>
    public Result<string> Process(string instanceQuery, IQueryBuilderHelpers queryBuilderHelpers)
    {
        // The helpers are checked before the blank-query shortcut, so a null helper throws even
        // for an empty query.
        ArgumentNullException.ThrowIfNull(queryBuilderHelpers);

        if (string.IsNullOrWhiteSpace(instanceQuery))
        {
            return Result.Success(instanceQuery);
        }

        var result = new Result<string>();
        string internalProcessedDefinition = instanceQuery;

        // Processors run in the order of the injected sequence, and each later one sees the output
        // of the earlier ones.
        foreach (var functionProcessor in _functionProcessors)
        {
            var processResult = functionProcessor.Process(internalProcessedDefinition, queryBuilderHelpers);
            // Data is taken even from a failing processor, so one failure does not discard the
            // work already done by the chain.
            internalProcessedDefinition = processResult.Data;

            if (processResult.IsFailure)
            {
                result.Errors.AddRange(processResult.Errors);
            }
        }

        // This runs after every processor, so only calls that none of them replaced are reported.
        CheckForUnrecognizedFunctions(result, internalProcessedDefinition);

        result.Data = internalProcessedDefinition;
        return result;
    }

    private void CheckForUnrecognizedFunctions(Result<string> result, string processedDefinition)
    {
        var knownFunctions = _functionProcessors.Select(processor => processor.FunctionName).ToArray();
        // The pattern matches names made of word characters followed directly by an opening
        // parenthesis. For example, 'brivitro.foo(x)' yields 'brivitro.foo', which is compared
        // with each FunctionName. A processor's name must therefore include the prefix to count as
        // known.
        var matches = Regex.Matches(processedDefinition, @"brivitro\.(?<function>[\w_]+)\(")
            .Select(match => "brivitro." + match.Groups["function"].Value)
            .Where(function => !knownFunctions.Contains(function))
            .ToArray();

        // All unknown names, duplicates included, are joined with commas into a single error, and
        // the processed text is still returned.
        if (matches.Length > 0)
        {
            result.AddError(null, $"The rule definition contains unrecognized Brivitro functions ({string.Join(',', matches)})", ErrorLevel.Error);
        }
    }
}
