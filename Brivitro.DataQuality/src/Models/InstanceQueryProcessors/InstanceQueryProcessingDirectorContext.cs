/*
 * Combines the instance parameters, the rule definition and the target object into one context;
 * each part must be supplied when it is created.
 */
namespace Brivitro.DataQuality.Models.InstanceQueryProcessors;

public sealed class InstanceQueryProcessingDirectorContext
{
    public required InstanceQueryProcessingInstanceInfo ParametersInfo { get; init; }
    public required InstanceQueryProcessingDefinitionInfo DefinitionInfo { get; init; }
    public required InstanceQueryProcessingObjectInfo ObjectInfo { get; init; }
}
