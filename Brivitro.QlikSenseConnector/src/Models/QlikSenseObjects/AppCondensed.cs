/*
 * Maps the JSON for an app reduced to its id and the stream it belongs to.
 */
using Newtonsoft.Json;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class AppCondensed
{
    [JsonProperty("id")]
    public string Id { get; set; }
    [JsonProperty("stream")]
    public Stream Stream { get; set; }
}
