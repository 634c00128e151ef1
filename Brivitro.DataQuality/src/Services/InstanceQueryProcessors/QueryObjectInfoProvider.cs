/*
 * Builds the database-specific names for a rule's target table and, when one is given, its column,
 * using the supplied query builder helpers.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

/// <summary>
/// Provides data related to accessed database object.
/// </summary>
public sealed class QueryObjectInfoProvider : IQueryObjectInfoProvider
{
    public QueryObjectInfo Provide(InstanceQueryProcessingObjectInfo objectInfo,
        IQueryBuilderHelpers queryBuilderHelpers)
    {
        return new QueryObjectInfo
        {
            ColumnName = string.IsNullOrWhiteSpace(objectInfo.ColumnName) ? null :
                queryBuilderHelpers.GetFieldName(objectInfo.ColumnName),
            TableName = queryBuilderHelpers.GetObjectName(objectInfo.TableSchema, objectInfo.TableName),
        };
    }
}
