/*
 * Turns a rule instance, run prerequisites and object repository data into processed instance
 * query data, or a failure Result. Unlike the rule instance processor, it takes the repository
 * data already unwrapped from its Result.
 */
using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.QueriesProviders;

internal interface IRuleInstanceQueryProvider
{
    Result<InstanceQueryProcessedData> Provide(
        DqRuleInstances columnInstance,
        DataQualityPrerequisites dataQualityPrerequisites,
        RuleInstanceObjectRepositoryData objectRepositoryData);
}
