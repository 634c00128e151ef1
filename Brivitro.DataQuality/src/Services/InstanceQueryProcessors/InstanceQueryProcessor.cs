/*
 * Applies five text substitutions to a rule query in a fixed order, passing the query through one
 * shared result object. Each step calls its processor with the current text, appends any errors to
 * the shared result and replaces the text with the step's output, so no step stops the chain.
 * Order matters: the null-values step inserts a column-name placeholder before the other steps
 * run, and functions run last so their check sees the fully substituted text.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

internal sealed class InstanceQueryProcessor : IInstanceQueryProcessor
{
    public InstanceQueryProcessor(IInstanceQueryFilterProcessor instanceQueryFilterProcessor,
        IInstanceQueryParametersProcessor instanceQueryParametersProcessor,
        IInstanceQueryVariablesProcessor instanceQueryVariablesProcessor,
        IInstanceQueryFunctionsProcessor instanceQueryFunctionsProcessor,
        IInstanceNullValuesFilterProcessor instanceNullValuesFilterProcessor)
    {
        _instanceQueryFilterProcessor = instanceQueryFilterProcessor;
        _instanceQueryParametersProcessor = instanceQueryParametersProcessor;
        _instanceQueryVariablesProcessor = instanceQueryVariablesProcessor;
        _instanceQueryFunctionsProcessor = instanceQueryFunctionsProcessor;
        _instanceNullValuesFilterProcessor = instanceNullValuesFilterProcessor;
    }

    private readonly IInstanceQueryFilterProcessor _instanceQueryFilterProcessor;
    private readonly IInstanceQueryParametersProcessor _instanceQueryParametersProcessor;
    private readonly IInstanceQueryVariablesProcessor _instanceQueryVariablesProcessor;
    private readonly IInstanceQueryFunctionsProcessor _instanceQueryFunctionsProcessor;
    private readonly IInstanceNullValuesFilterProcessor _instanceNullValuesFilterProcessor;

    /// <summary>
    /// Errors build up across all steps, so a caller sees every problem from one pass rather than
    /// only the first.
    /// </summary>
    public Result<string> Process(string instanceQuery, InstanceQueryProcessingInstanceInfo instanceInfo,
        IQueryBuilderHelpers queryBuilderHelpers, InstanceQueryVariablesProcessorContext instanceQueryVariablesProcessorContext, InstanceQueryProcessingDefinitionInfo instanceQueryProcessingDefinitionInfo)
    {
        // The shared result starts with the raw text so the first step can read it from Data.
        var result = new Result<string>
        {
            Data = instanceQuery
        };

        // This runs first so the fragments it inserts, including their column-name placeholder,
        // are already in place for the filter, parameter and variable steps.
        ProcessNullValuesFilter(result, instanceInfo.NullIsError, instanceQueryProcessingDefinitionInfo.NullCanBeError);
        // Unlike the other steps, the filter step always replaces its token, using 1=1 when no
        // filter is set.
        ProcessFilter(instanceInfo.RuleFilter, result);
        // Parameters are substituted before variables and functions, so placeholders or function
        // calls that come in through parameter values are processed as well.
        ProcessParameters(instanceInfo.Parameters, result);
        ProcessVariables(instanceQueryVariablesProcessorContext, result);
        // Functions run last, so the check for unrecognized functions sees the text after every
        // other substitution.
        ProcessFunctions(queryBuilderHelpers, result);

        return result;
    }

    /// <summary>
    /// Every private step follows the same pattern: process the current Data, copy the errors on
    /// failure, then overwrite Data even when the step failed, so the next step still receives
    /// text.
    /// </summary>
    private void ProcessFilter(string ruleFilter, Result<string> result)
    {
        var processResult = _instanceQueryFilterProcessor.Process(result.Data, ruleFilter);
        if (processResult.IsFailure)
        {
            result.Errors.AddRange(processResult.Errors);
        }

        result.Data = processResult.Data;
    }

    private void ProcessNullValuesFilter(Result<string> result, bool nullIsError, bool nullCanBeError)
    {
        var processResult = _instanceNullValuesFilterProcessor.Process(result.Data, nullIsError, nullCanBeError);
        if (processResult.IsFailure)
        {
            result.Errors.AddRange(processResult.Errors);
        }

        result.Data = processResult.Data;
    }

    private void ProcessParameters(IReadOnlyList<RuleInstanceParameter> parameters, Result<string> result)
    {
        var processResult = _instanceQueryParametersProcessor.Process(result.Data, parameters);
        if (processResult.IsFailure)
        {
            result.Errors.AddRange(processResult.Errors);
        }

        result.Data = processResult.Data;
    }

    private void ProcessVariables(InstanceQueryVariablesProcessorContext context, Result<string> result)
    {
        var processResult = _instanceQueryVariablesProcessor.Process(result.Data, context);
        if (processResult.IsFailure)
        {
            result.Errors.AddRange(processResult.Errors);
        }

        result.Data = processResult.Data;
    }

    /// <summary>
    /// The helpers are passed on to the functions processor, which throws if they are null.
    /// </summary>
    private void ProcessFunctions(IQueryBuilderHelpers queryBuilderHelpers, Result<string> result)
    {
        var processResult = _instanceQueryFunctionsProcessor.Process(result.Data, queryBuilderHelpers);
        if (processResult.IsFailure)
        {
            result.Errors.AddRange(processResult.Errors);
        }

        result.Data = processResult.Data;
    }

}
