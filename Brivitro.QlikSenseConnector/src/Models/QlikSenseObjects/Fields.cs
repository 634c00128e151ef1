/*
 * Maps a hypercube definition's qDimensions and qMeasures lists to dimension and measure models.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class Fields
{
    [JsonProperty("qDimensions")]
    public List<Dimension> Dimensions { get; set; }
    [JsonProperty("qMeasures")]
    public List<Measure> Measures { get; set; }
}
