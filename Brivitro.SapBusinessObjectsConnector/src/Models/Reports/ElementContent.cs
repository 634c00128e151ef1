using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    /// <summary>
    /// Content of a report element: a cell's expression, a table's axes or a chart.
    /// </summary>
    public class ElementContent
    {
        [JsonPropertyName("expression")]
        public ContentExpression Expression { get; set; }

        [JsonPropertyName("axes")]
        public ElementAxes Axes { get; set; }

        [JsonPropertyName("chart")]
        public ElementChart Chart { get; set; }
    }
}
