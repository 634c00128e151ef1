using System.Text.Json.Serialization;

namespace Brivitro.OpenLineageConnector.Models.Deserialization;

/// <summary>
/// The dataset facets read: the schema and the column lineage.
/// </summary>
public class DatasetFacets
{
   [JsonPropertyName("schema")]
   public SchemaDatasetFacet Schema { get; set; }

   [JsonPropertyName("columnLineage")]
   public ColumnLineageDatasetFacet ColumnLineage { get; set; }
}
