/*
 * Identifies the target table, its schema and its database type; the column name and column id are
 * optional and may be null.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.DataQuality.Models.InstanceQueryProcessors;

public sealed class InstanceQueryProcessingObjectInfo
{
    public required string TableName { get; init; }
    public required string TableSchema { get; init; }
    public required SharedDatabaseTypeEnum.DatabaseType DatabaseType { get; init; }
    public string? ColumnName { get; init; }
    public int? ColumnId { get; init; }
}
