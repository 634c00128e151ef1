/*
 * Identifies a column by its id; it is used as an entry in the failed-row data fields.
 */
namespace Brivitro.DataQuality.Models.JsonParsers;

public class ColumnField
{
    public required int ColumnId { get; init; }
}
