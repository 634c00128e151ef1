/*
 * A sort entry keyed by column id; in JSON, SortOrder is read and written as its enum name rather
 * than a number.
 */
using Microsoft.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Brivitro.DataQuality.Models.JsonParsers;

public sealed class ColumnSortField : ISortField
{
    [JsonConverter(typeof(StringEnumConverter))]
    public required SortOrder SortOrder { get; init; }
    public required int ColumnId { get; init; }
}
