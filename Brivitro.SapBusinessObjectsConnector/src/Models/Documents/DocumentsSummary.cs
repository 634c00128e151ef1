using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Documents;

public record DocumentsSummary(IEnumerable<DocumentSummary> Documents = null)
{
    /// <summary>
    /// A null argument falls back to an empty list.
    /// </summary>
    [JsonPropertyName("document")]
    public IEnumerable<DocumentSummary> Documents { get; init; } = Documents ?? [];
}
