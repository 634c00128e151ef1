using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    /// <summary>
    /// The chart of a chart element, with its own axes.
    /// </summary>
    public class ElementChart
    {
        [JsonPropertyName("axes")]
        public ElementAxes Axes { get; set; }
    }
}
