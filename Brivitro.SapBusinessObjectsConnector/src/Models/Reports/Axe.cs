using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    /// <summary>
    /// One axis of a table or chart (its role, e.g. "Body" or "Category") with the formulas placed on it.
    /// </summary>
    public class Axe
    {
        [JsonPropertyName("id")]
        public int? Id { get; set; }

        [JsonPropertyName("@role")]
        public string Role { get; set; }

        [JsonPropertyName("expressions")]
        public Expressions Expressions { get; set; }
    }
}
