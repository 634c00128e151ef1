/*
 * Maps a link object whose href holds its address.
 */
using Newtonsoft.Json;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class Link
{
    [JsonProperty("href")]
    public string Href { get; set; }
}
