using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    /// <summary>
    /// The axes of a table or chart.
    /// </summary>
    public class ElementAxes
    {
        [JsonPropertyName("axis")]
        public List<Axe> Axis { get; set; }
    }
}
