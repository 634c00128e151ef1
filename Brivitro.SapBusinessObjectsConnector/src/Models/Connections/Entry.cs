/*
 * Maps one JSON entry, reading its SI_ID as the universe id alongside the
 * SI_SL_UNIVERSE_TO_CONNECTIONS object.
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Connections;

public class Entry
{
    [JsonPropertyName("SI_ID")]
    public int UniverseId { get; set; }

    [JsonPropertyName("SI_SL_UNIVERSE_TO_CONNECTIONS")]
    public UniverseToConnections UniverseToConnections { get; set; }
}
