/*
 * Holds the table and column names of a query object, both required.
 */
namespace Brivitro.DataQuality.Models.InstanceQueryProcessors;

public sealed class QueryObjectInfo
{
    public required string TableName { get; init; }
    public required string ColumnName { get; init; }
}
