/*
 * An immutable pair of column name and value from a failed row, with a flag that marks identity
 * columns.
 */
using Newtonsoft.Json;

namespace Brivitro.DataQuality.Models.JsonParsers;

public sealed class FailedRowValue
{
    public string? ColumnName { get; }

    public object? ColumnValue { get; }

    /// <summary>
    /// IsIdentity is left out of the JSON when it is false, its default value.
    /// </summary>
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool IsIdentity { get; }

    public FailedRowValue(string? columnName, object? columnValue, bool isIdentity)
    {
        ColumnName = columnName;
        ColumnValue = columnValue;
        IsIdentity = isIdentity;
    }
}
