/*
 * Declares a record that System.Text.Json fills from a data provider JSON object, with each
 * property bound to its camel-case key through JsonPropertyName. Its Dictionary holds the
 * provider's expressions and its Properties holds key/value settings. The name fields and the
 * descriptive data source fields are nullable.
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.DataProviders;

public record DataProvider(
    [property: JsonPropertyName("id")]
    string Id,
    [property: JsonPropertyName("name")]
    string? Name,
    [property: JsonPropertyName("dataSourceId")]
    string DataSourceId,
    [property: JsonPropertyName("dataSourceCuid")]
    string DataSourceCuid,
    [property: JsonPropertyName("dataSourceType")]
    string DataSourceType,
    [property: JsonPropertyName("dataSourceName")]
    string? DataSourceName,
    [property: JsonPropertyName("dataSourceLongName")]
    string? DataSourceLongName,
    [property: JsonPropertyName("dataSourceLocation")]
    string? DataSourceLocation,
    [property: JsonPropertyName("dictionary")]
    DataProviderDictionary Dictionary,
    [property: JsonPropertyName("properties")]
    DataProviderProperties Properties);
