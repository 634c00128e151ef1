using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Universes;

public record ListUniversesResponse([property: JsonPropertyName("universes")] UniversesSummary Universes)
    : IPagedResponse<UniverseSummary>
{
    /// <summary>
    /// Empty, never null, when the universes object or its list is missing.
    /// </summary>
    public IEnumerable<UniverseSummary> Items => Universes?.Universes ?? [];
}
