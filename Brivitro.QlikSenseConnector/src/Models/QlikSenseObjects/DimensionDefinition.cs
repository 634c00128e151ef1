/*
 * Maps a dimension's qDef: the qFieldDefs list becomes Names, qFieldLabels becomes Labels, and cId
 * becomes Id.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class DimensionDefinition
{
    [JsonProperty("qFieldDefs")]
    public List<string> Names { get; set; }
    [JsonProperty("qFieldLabels")]
    public List<string> Labels { get; set; }
    [JsonProperty("cId")]
    public string Id { get; set; }
}
