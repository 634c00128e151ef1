/*
 * Processes one rule instance into a run record and reports progress through events: processing
 * start, the processed instance query, each query's start and finish, and errors. The repository
 * data arrives wrapped in a Result, so a failed lookup can still be passed in.
 */
using System;
using Brivitro.DataQuality.Enums;
using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services;

public interface IRuleInstanceProcessor
{
    event Action<string> OnProcessingStarted;

    event Action<InstanceQueryProcessedData> OnInstanceQueryProcessed;

    event Action<DataQualityQueryType> OnQueryExecutionStarted;

    event Action<DataQualityQueryType, string> OnQueryExecutionFinished;

    event Action<string> OnErrorOccurred;

    /// <summary>
    /// Returns the run record directly rather than inside a Result.
    /// </summary>
    DataQualityRuleInstanceRun ProcessRuleInstance(
        DqRuleInstances columnInstance,
        DataQualityPrerequisites dataQualityPrerequisites,
        Result<RuleInstanceObjectRepositoryData> objectRepositoryData);
}
