using System.Text.Json.Serialization;

namespace Brivitro.OpenLineageConnector.Models.Deserialization;

/// <summary>
/// The run an event belongs to.
/// </summary>
public class Run
{
   [JsonPropertyName("runId")]
   public string RunId { get; set; }
}
