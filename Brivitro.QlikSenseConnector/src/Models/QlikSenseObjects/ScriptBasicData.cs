/*
 * Maps a script list entry: scriptId becomes Id, size becomes Size.
 */
using Newtonsoft.Json;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class ScriptBasicData
{
    [JsonProperty("scriptId")]
    public string Id { get; set; }
    [JsonProperty("size")]
    public int Size { get; set; }
}
