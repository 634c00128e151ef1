/*
 * Turns a rule's definition, target object and instance parameters into a finished query in three
 * stages. It gets the raw query text, resolves the table and column names for the target, then
 * runs the full substitution pipeline. The short overload uses the default options and picks a
 * query builder from the object's database type before delegating. The raw text, the processed
 * text and the resolved names are returned together, so callers keep both forms of the query.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataSources.QueryBuilders;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

internal sealed class InstanceQueryProcessingDirector : IInstanceQueryProcessingDirector
{
    public InstanceQueryProcessingDirector(IRawInstanceQueryProvider rawInstanceQueryProvider,
        IInstanceQueryProcessor instanceQueryProcessor, IQueryObjectInfoProvider queryObjectInfoProvider)
    {
        _rawInstanceQueryProvider = rawInstanceQueryProvider;
        _instanceQueryProcessor = instanceQueryProcessor;
        _queryObjectInfoProvider = queryObjectInfoProvider;
    }

    private IRawInstanceQueryProvider _rawInstanceQueryProvider;
    private IInstanceQueryProcessor _instanceQueryProcessor;
    private IQueryObjectInfoProvider _queryObjectInfoProvider;

    public Result<InstanceQueryProcessedData> Process(InstanceQueryProcessingDirectorContext context)
    {
        var objectInfo = context.ObjectInfo;

        // The builder comes from the object's own database type, so names and functions are
        // rendered for that database. Callers who need other options or helpers use the second
        // overload.
        return Process(context, InstanceQueryProcessingOptions.Default,
            QueryBuilderFactory.GetQueryBuilder(objectInfo.DatabaseType));
    }

    public Result<InstanceQueryProcessedData> Process(InstanceQueryProcessingDirectorContext context,
        InstanceQueryProcessingOptions options, IQueryBuilderHelpers queryBuilderHelpers)
    {
        var objectInfo = context.ObjectInfo;
        var definitionInfo = context.DefinitionInfo;
        var instanceInfo = context.ParametersInfo;

        var rawInstanceQueryResult = _rawInstanceQueryProvider.Provide(definitionInfo, objectInfo, options);
        if (rawInstanceQueryResult.IsFailure)
        {
            // A failure in the raw query stops processing here and returns its errors with no
            // data.
            return Result.From<InstanceQueryProcessedData>(rawInstanceQueryResult, null);
        }

        var rawRuleInstanceQuery = rawInstanceQueryResult.Data;

        // The names are resolved before substitution because the variables step receives them
        // through its context.
        var queryObjectInfo = _queryObjectInfoProvider.Provide(objectInfo, queryBuilderHelpers);

        var variablesContext = new InstanceQueryVariablesProcessorContext
        {
            ColumnId = objectInfo.ColumnId,
            QueryObjectInfo = queryObjectInfo
        };

        var processResult = _instanceQueryProcessor.Process(
            instanceQuery: rawRuleInstanceQuery,
            instanceInfo: instanceInfo,
            queryBuilderHelpers: queryBuilderHelpers,
            instanceQueryVariablesProcessorContext: variablesContext,
            instanceQueryProcessingDefinitionInfo: definitionInfo);

        // The processed data is assembled whether or not substitution reported errors, and it is
        // paired with that result through Result.From.
        return Result.From(processResult, new InstanceQueryProcessedData
        (
            RuleInstanceQuery: processResult.Data,
            RawRuleInstanceQuery: rawRuleInstanceQuery,
            QueryObjectInfo: queryObjectInfo
        ));
    }
}
