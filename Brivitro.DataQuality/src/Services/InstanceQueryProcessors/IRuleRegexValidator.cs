/*
 * Validates a rule's regex from its definition info and returns a string on success, or a failure.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

public interface IRuleRegexValidator
{
    Result<string> Validate(InstanceQueryProcessingDefinitionInfo ruleInfo);
}
