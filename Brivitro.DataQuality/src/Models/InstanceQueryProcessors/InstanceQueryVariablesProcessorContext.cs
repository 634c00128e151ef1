/*
 * Pairs the query object's table and column names with an optional column id.
 */
namespace Brivitro.DataQuality.Models.InstanceQueryProcessors;

internal sealed class InstanceQueryVariablesProcessorContext
{
    public required QueryObjectInfo QueryObjectInfo { get; init; }
    public required int? ColumnId { get; init; }
}
