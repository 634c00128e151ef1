/*
 * Holds a column id with a value string and its nullable 64-bit row count.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;


public class TopValuesResult
{
    public int ColumnId { get; set; }
    public long? RowCount { get; set; }
    public string Value { get; set; }
}
