using System.Text.Json.Serialization;

namespace Brivitro.OpenLineageConnector.Models.Deserialization;

/// <summary>
/// Carries the SQL query text of a job, read from the JSON key query.
/// </summary>
public class SqlJobFacet
{
   [JsonPropertyName("query")]
   public string Query { get; set; }
}
