using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Universes;

/// <summary>
/// A universe with its outline of folders and business objects.
/// </summary>
public class Universe
{
    [JsonPropertyName("id")]
    public int Id { get; set; }

    [JsonPropertyName("cuid")]
    public string Cuid { get; set; }

    [JsonPropertyName("name")]
    public string Name { get; set; }

    [JsonPropertyName("type")]
    public string Type { get; set; }

    [JsonPropertyName("description")]
    public string Description { get; set; }

    [JsonPropertyName("outline")]
    public UniverseOutline Outline { get; set; }
}
