/*
 * Maps a hypercube measure whose qDef object holds its definition.
 */
using Newtonsoft.Json;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class Measure
{
    [JsonProperty("qDef")]
    public MeasureDefinition Definition { get; set; }
}
