using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    /// <summary>
    /// The expression of an element's content, holding one formula.
    /// </summary>
    public class ContentExpression
    {
        [JsonPropertyName("formula")]
        public Formula ContentFormula { get; set; }
    }
}
