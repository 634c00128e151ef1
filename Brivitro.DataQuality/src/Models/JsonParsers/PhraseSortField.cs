/*
 * A sort entry keyed by a phrase; SortOrder is serialized as its enum name through the string enum
 * converter.
 */
using Microsoft.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Brivitro.DataQuality.Models.JsonParsers;

public sealed class PhraseSortField : ISortField
{
    [JsonConverter(typeof(StringEnumConverter))]
    public required SortOrder SortOrder { get; init; }
    public required string Phrase { get; init; }
}
