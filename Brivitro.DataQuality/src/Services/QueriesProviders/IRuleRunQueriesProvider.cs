/*
 * Assembles the full set of queries for one rule run from the instance, prerequisites, repository
 * data and the processed instance query. That processed query is an input, so instance query
 * processing must finish before this call.
 */
using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.QueriesProviders;

public interface IRuleRunQueriesProvider
{
    Result<DataQualityRuleRunQueries> Provide(
        DqRuleInstances ruleInstance,
        DataQualityPrerequisites dataQualityPrerequisites,
        RuleInstanceObjectRepositoryData objectRepositoryData,
        InstanceQueryProcessedData instanceQueryProcessedData);
}
