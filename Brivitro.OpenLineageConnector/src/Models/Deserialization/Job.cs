using System.Text.Json.Serialization;

namespace Brivitro.OpenLineageConnector.Models.Deserialization;

/// <summary>
/// The job of an event, named within its namespace.
/// </summary>
public class Job
{
   [JsonPropertyName("namespace")]
   public string Namespace { get; set; }

   [JsonPropertyName("name")]
   public string Name { get; set; }

   [JsonPropertyName("facets")]
   public JobFacets Facets { get; set; }
}
