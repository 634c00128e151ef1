using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Variables;

public record VariablesSummary(IEnumerable<VariableSummary> Variables = null)
{
    /// <summary>
    /// A null argument falls back to an empty list.
    /// </summary>
    [JsonPropertyName("variable")]
    public IEnumerable<VariableSummary> Variables { get; init; } = Variables ?? [];
}
