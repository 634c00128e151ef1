using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Variables;

/// <summary>
/// One variable of a document's variable list.
/// </summary>
public record VariableSummary(
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("@dataType")] string DataType,
    [property: JsonPropertyName("@qualification")] string Qualification);
