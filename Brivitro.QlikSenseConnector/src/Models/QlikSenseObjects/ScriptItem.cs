/*
 * Maps a JSON object whose script property holds the script text.
 */
using Newtonsoft.Json;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class ScriptItem
{
    [JsonProperty("script")]
    public string Script { get; set; }
}
