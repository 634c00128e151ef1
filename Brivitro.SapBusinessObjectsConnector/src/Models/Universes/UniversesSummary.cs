using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Universes;

public record UniversesSummary(IEnumerable<UniverseSummary> Universes = null)
{
    /// <summary>
    /// A null argument falls back to an empty list.
    /// </summary>
    [JsonPropertyName("universe")]
    public IEnumerable<UniverseSummary> Universes { get; init; } = Universes ?? [];
}
