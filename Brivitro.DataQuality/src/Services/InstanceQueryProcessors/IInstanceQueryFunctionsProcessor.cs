/*
 * Processes the functions within an instance query using query builder helpers, and returns the
 * updated text or a failure.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

public interface IInstanceQueryFunctionsProcessor
{
    Result<string> Process(string instanceQuery, IQueryBuilderHelpers queryBuilderHelpers);
}
