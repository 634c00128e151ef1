using System.Text.Json.Serialization;

namespace Brivitro.OpenLineageConnector.Models.Deserialization;

/// <summary>
/// Receives a job's source code text and the name of its language from the JSON keys language and
/// sourceCode.
/// </summary>
public class SourceCodeJobFacet
{
   [JsonPropertyName("language")]
   public string Language { get; set; }

   [JsonPropertyName("sourceCode")]
   public string SourceCode { get; set; }
}
