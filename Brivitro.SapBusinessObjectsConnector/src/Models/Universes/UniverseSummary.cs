using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Universes;

/// <summary>
/// One universe of the universes list.
/// </summary>
public record UniverseSummary(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("cuid")] string Cuid,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("type")] string Type);
