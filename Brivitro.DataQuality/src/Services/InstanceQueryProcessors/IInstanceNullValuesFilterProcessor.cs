/*
 * Rewrites an instance query's null handling from two flags and returns the new query.
 */
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

public interface IInstanceNullValuesFilterProcessor
{
    Result<string> Process(string instanceQuery, bool nullIsError, bool nullCanBeError);
}
