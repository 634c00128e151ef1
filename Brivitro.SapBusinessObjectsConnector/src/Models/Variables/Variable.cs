using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Variables;

/// <summary>
/// A document variable with its formula; DimensionId names the dimension a detail variable belongs to.
/// </summary>
public record Variable(
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("@dataType")] string DataType,
    [property: JsonPropertyName("@qualification")] string Qualification,
    [property: JsonPropertyName("definition")] string Definition,
    [property: JsonPropertyName("dimensionId")] string DimensionId)
{
    /// <summary>
    /// The data provider whose objects the variable is built from.
    /// </summary>
    [JsonPropertyName("dataProviderId")]
    public string DataProviderId { get; init; }
}
