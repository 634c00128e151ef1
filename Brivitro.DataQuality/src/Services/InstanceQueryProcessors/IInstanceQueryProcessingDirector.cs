/*
 * Coordinates instance query processing from a context to processed data. One overload takes only
 * the context; the other also takes processing options and query builder helpers.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

public interface IInstanceQueryProcessingDirector
{
    Result<InstanceQueryProcessedData> Process(InstanceQueryProcessingDirectorContext dataQualityRuleParserContext);

    Result<InstanceQueryProcessedData> Process(
        InstanceQueryProcessingDirectorContext dataQualityRuleParserContext,
        InstanceQueryProcessingOptions dataQualityRuleParserOptions,
        IQueryBuilderHelpers queryBuilderHelpers);
}
