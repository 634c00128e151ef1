/*
 * Maps a JSON reply that carries only the server's buildVersion string.
 */
using Newtonsoft.Json;

namespace Brivitro.QlikSenseConnector.Models;

public class About
{
    [JsonProperty("buildVersion")]
    public string BuildVersion { get; set; }
}
