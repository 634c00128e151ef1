/*
 * Applies a rule instance's parameters, given as a read-only list, to the query text and returns
 * the result or a failure.
 */
using System.Collections.Generic;
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

public interface IInstanceQueryParametersProcessor
{
    Result<string> Process(string instanceQuery, IReadOnlyList<RuleInstanceParameter> ruleParameters);
}
