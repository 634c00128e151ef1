/*
 * Maps a data connection: qConnectStatement becomes Script, qName Name, qType Type;
 * ConnectionString has no JSON name and is matched by property name.
 */
using Newtonsoft.Json;
using System;
#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class SourceItem
{
    [JsonProperty("id")]
    public string Id { get; set; }
    [JsonProperty("qConnectStatement")]
    public string Script { get; set; }
    [JsonProperty("qName")]
    public string Name { get; set; }
    [JsonProperty("qType")]
    public string Type { get; set; }
    public string ConnectionString { get; set; }
}
