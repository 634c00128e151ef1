using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Connections;

/// <summary>
/// The SI_SL_UNIVERSE_TO_CONNECTIONS property bag of a universe: the id of its (first) connection
/// under "1" and the number of connections under "SI_TOTAL".
/// </summary>
public class UniverseToConnections
{
    [JsonPropertyName("1")]
    public int? Id { get; set; }

    [JsonPropertyName("SI_TOTAL")]
    public int? Total { get; set; }
}
