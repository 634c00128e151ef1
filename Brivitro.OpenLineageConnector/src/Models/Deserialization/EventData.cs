using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.OpenLineageConnector.Models.Deserialization;

/// <summary>
/// One OpenLineage run event: the job that ran, the run, and the datasets it read and wrote.
/// </summary>
public class EventData
{
   [JsonPropertyName("eventType")]
   public string EventType { get; set; }

   [JsonPropertyName("eventTime")]
   public string EventTime { get; set; }

   [JsonPropertyName("run")]
   public Run Run { get; set; }

   [JsonPropertyName("job")]
   public Job Job { get; set; }

   [JsonPropertyName("inputs")]
   public List<Input> Inputs { get; set; }

   [JsonPropertyName("outputs")]
   public List<Output> Outputs { get; set; }
}
