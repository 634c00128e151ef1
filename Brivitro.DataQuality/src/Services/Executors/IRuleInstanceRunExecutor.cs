/*
 * Runs a rule instance's prepared queries through a data source command set and returns the run
 * result or a failure. It raises an event, carrying the query kind, as each query starts and
 * finishes.
 */
using System;
using Brivitro.DataQuality.Enums;
using Brivitro.DataQuality.Models;
using Brivitro.DataSources.Common.Interfaces;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.Executors;

internal interface IRuleInstanceRunExecutor
{
    event Action<DataQualityQueryType> OnQueryExecutionStarted;

    event Action<DataQualityQueryType, string> OnQueryExecutionFinished;

    Result<DataQualityRuleInstanceRunResult> Execute(
        DataQualityRuleRunQueries ruleInstanceRunExecutorBuild,
        IDataQualityCommandsSet dataQualityCommandsSet,
        bool isCustomSqlRule);
}
