using System.Text.Json.Serialization;

namespace Brivitro.OpenLineageConnector.Models.Deserialization;

/// <summary>
/// The job facets read: the SQL the job ran and its source code.
/// </summary>
public class JobFacets
{
   [JsonPropertyName("sql")]
   public SqlJobFacet Sql { get; set; }

   [JsonPropertyName("sourceCode")]
   public SourceCodeJobFacet SourceCode { get; set; }
}
