using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Documents;

public record ListDocumentsResponse([property: JsonPropertyName("documents")] DocumentsSummary Documents)
    : IPagedResponse<DocumentSummary>
{
    /// <summary>
    /// Empty, never null, when the documents object or its list is missing.
    /// </summary>
    public IEnumerable<DocumentSummary> Items => Documents?.Documents ?? [];
}
