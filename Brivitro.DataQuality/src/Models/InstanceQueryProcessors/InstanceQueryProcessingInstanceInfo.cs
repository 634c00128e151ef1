/*
 * Holds the parameters, the filter and the null-is-error flag of one rule instance, all set only
 * during initialization.
 */
using System.Collections.Generic;
using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.DataQuality.Models.InstanceQueryProcessors;

public sealed class InstanceQueryProcessingInstanceInfo
{
    public IReadOnlyList<RuleInstanceParameter> Parameters { get; init; }
    public string RuleFilter { get; init; }
    public bool NullIsError { get; init; }
}
