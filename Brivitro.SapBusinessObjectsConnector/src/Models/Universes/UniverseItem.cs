using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Universes;

/// <summary>
/// A business object of a universe (dimension, measure, attribute ...); it may hold items and folders
/// of its own.
/// </summary>
public class UniverseItem
{
    [JsonPropertyName("id")]
    public string Id { get; set; }

    [JsonPropertyName("name")]
    public string Name { get; set; }

    [JsonPropertyName("@type")]
    public string Type { get; set; }

    [JsonPropertyName("@dataType")]
    public string DataType { get; set; }

    [JsonPropertyName("path")]
    public string Path { get; set; }

    [JsonPropertyName("description")]
    public string Description { get; set; }

    [JsonPropertyName("item")]
    public List<UniverseItem> Items { get; set; }

    [JsonPropertyName("folder")]
    public List<UniverseFolder> Folders { get; set; }
}
