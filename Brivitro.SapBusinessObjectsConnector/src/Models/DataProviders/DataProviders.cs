/*
 * Record types for data provider payloads: a nested list wrapper, a single-provider response, and
 * a list response that exposes its entries through IPagedResponse.
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.DataProviders;

public record DataProvidersSummary(IEnumerable<DataProviderSummary> DataProviders = null)
{
    /// <summary>
    /// The null-to-empty fallback matches ConnectionsSummary, so an omitted argument gives an empty
    /// list.
    /// </summary>
    [JsonPropertyName("dataprovider")]
    public IEnumerable<DataProviderSummary> DataProviders { get; init; } = DataProviders ?? [];
}

public record DataProviderSummary(
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("dataSourceId")] string DataSourceId,
    [property: JsonPropertyName("dataSourceType")] string DataSourceType,
    [property: JsonPropertyName("DataSourceLocation")] string DataSourceLocation);

public record DescribeDataProviderResponse([property: JsonPropertyName("dataprovider")] DataProvider DataProvider);

public record ListDataProvidersResponse([property: JsonPropertyName("dataproviders")] DataProvidersSummary DataProviders) : IPagedResponse<DataProviderSummary>
{
    /// <summary>
    /// Flattens the two-level shape ("dataproviders" holding "dataprovider"); if either level is
    /// null, Items is empty instead of null.
    /// </summary>
    public IEnumerable<DataProviderSummary> Items => DataProviders?.DataProviders ?? [];
}
