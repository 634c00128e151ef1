/*
 * Produces the raw instance query text from the rule definition, the object info and the options,
 * or a failure.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

public interface IRawInstanceQueryProvider
{
    Result<string> Provide(
        InstanceQueryProcessingDefinitionInfo definitionInfo,
        InstanceQueryProcessingObjectInfo objectInfo,
        InstanceQueryProcessingOptions options);
}
