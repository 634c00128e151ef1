using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Universes;

/// <summary>
/// A folder of a universe outline, holding business objects and subfolders.
/// </summary>
public class UniverseFolder
{
    [JsonPropertyName("id")]
    public string Id { get; set; }

    [JsonPropertyName("name")]
    public string Name { get; set; }

    [JsonPropertyName("description")]
    public string Description { get; set; }

    [JsonPropertyName("item")]
    public List<UniverseItem> Items { get; set; }

    [JsonPropertyName("folder")]
    public List<UniverseFolder> Folders { get; set; }
}
