/*
 * Resolves the variables in an instance query using the variables context, and returns the new
 * text or a failure.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

internal interface IInstanceQueryVariablesProcessor
{
    Result<string> Process(string instanceQuery, InstanceQueryVariablesProcessorContext context);
}
