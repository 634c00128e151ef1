using System.Text.Json.Serialization;
using Brivitro.SapBusinessObjectsConnector.Models.Helpers;

namespace Brivitro.SapBusinessObjectsConnector.Models.Documents;

/// <summary>
/// One document of the documents list; the id is kept as text because it goes into request paths.
/// </summary>
public record DocumentSummary(
    [property: JsonPropertyName("id"), JsonConverter(typeof(StringOrNumberJsonConverter))] string Id,
    [property: JsonPropertyName("cuid")] string Cuid,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("folderId")] int? FolderId);
