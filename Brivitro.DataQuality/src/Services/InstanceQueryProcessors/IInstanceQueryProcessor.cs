/*
 * Transforms an instance query string using the instance, variable and definition info plus query
 * builder helpers, and returns the changed query or a failure.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

internal interface IInstanceQueryProcessor
{
    Result<string> Process(
        string instanceQuery,
        InstanceQueryProcessingInstanceInfo instanceInfo,
        IQueryBuilderHelpers queryBuilderHelpers,
        InstanceQueryVariablesProcessorContext instanceQueryVariablesProcessorContext,
        InstanceQueryProcessingDefinitionInfo instanceQueryProcessingDefinitionInfo);
}
