/*
 * Maps a hypercube dimension whose qDef object holds its definition.
 */
using Newtonsoft.Json;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class Dimension
{
    [JsonProperty("qDef")]
    public DimensionDefinition Definition { get; set; }
}
