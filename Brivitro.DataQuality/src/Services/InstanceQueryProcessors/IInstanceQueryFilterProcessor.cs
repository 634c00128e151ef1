/*
 * Applies a rule filter to an instance query and returns the rewritten query text.
 */
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

public interface IInstanceQueryFilterProcessor
{
    Result<string> Process(string instanceQuery, string ruleFilter);
}
