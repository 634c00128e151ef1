/*
 * Describes one data provider expression as read from JSON, including the ids and names of its
 * provider and data source. Data type and qualification are read from keys that start with "@", so
 * the payload must use exactly those names. AssociatedDimensionId is later copied into a column's
 * ParentExternalId.
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.DataProviders;

public record DataProviderExpression(
    [property: JsonPropertyName("id")]
    string Id,
    [property: JsonPropertyName("@dataType")]
    string DataType,
    [property: JsonPropertyName("@qualification")]
    string Qualification,
    [property: JsonPropertyName("name")]
    string? Name,
    [property: JsonPropertyName("dataSourceObjectId")]
    string? DataSourceObjectId,
    [property: JsonPropertyName("dataProviderId")]
    string DataProviderId,
    [property: JsonPropertyName("dataProviderName")]
    string DataProviderName,
    [property: JsonPropertyName("dataSourceId")]
    string DataSourceId,
    [property: JsonPropertyName("dataSourceName")]
    string? DataSourceName,
    [property: JsonPropertyName("aggregationFunction")]
    string? AggregationFunction,
    [property: JsonPropertyName("associatedDimensionId")]
    string? AssociatedDimensionId);
