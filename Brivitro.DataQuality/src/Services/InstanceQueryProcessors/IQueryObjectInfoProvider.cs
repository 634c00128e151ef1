/*
 * Converts processing object info into query object info with query builder helpers, and returns
 * it directly rather than inside a Result.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

public interface IQueryObjectInfoProvider
{
    QueryObjectInfo Provide(InstanceQueryProcessingObjectInfo objectInfo, IQueryBuilderHelpers queryBuilderHelpers);
}
