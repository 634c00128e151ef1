/*
 * Describes one column by its id, name, path and data type.
 */
namespace Brivitro.DataQuality.Models.FailedRows.Providers;

public sealed class ColumnQueryData
{
    public int ColumnId { get; set; }
    public string? Name { get; set; }
    public string? Path { get; set; }
    public string? ColumnDatatype { get; set; }
}
