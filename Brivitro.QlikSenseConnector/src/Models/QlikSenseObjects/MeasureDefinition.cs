/*
 * Maps a measure's qDef: the qDef expression string becomes Name, qLabel becomes Label, and cId
 * becomes Id.
 */
using Newtonsoft.Json;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class MeasureDefinition
{
    [JsonProperty("qDef")]
    public string Name { get; set; }
    [JsonProperty("qLabel")]
    public string Label { get; set; }
    [JsonProperty("cId")]
    public string Id { get; set; }
}
