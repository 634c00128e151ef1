using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.OpenLineageConnector.Models.Deserialization;

/// <summary>
/// Binds the fields array of an OpenLineage schema dataset facet to a list of SchemaField entries.
/// </summary>
public class SchemaDatasetFacet
{
   [JsonPropertyName("fields")]
   public List<SchemaField> Fields { get; set; }
}
