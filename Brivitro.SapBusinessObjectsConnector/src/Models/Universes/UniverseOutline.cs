using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Universes;

/// <summary>
/// The top-level folders of a universe.
/// </summary>
public class UniverseOutline
{
    [JsonPropertyName("folder")]
    public List<UniverseFolder> Folders { get; set; }
}
