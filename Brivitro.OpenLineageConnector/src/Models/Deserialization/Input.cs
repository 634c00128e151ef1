/*
 * Maps one input dataset of an OpenLineage event through JsonPropertyName. The namespace and name
 * identify the dataset, and Facets carries its dataset facets.
 */
using System.Text.Json.Serialization;

namespace Brivitro.OpenLineageConnector.Models.Deserialization;

/// <summary>
/// A dataset a job read.
/// </summary>
public class Input
{
   [JsonPropertyName("namespace")]
   public string Namespace { get; set; }

   [JsonPropertyName("name")]
   public string Name { get; set; }

   [JsonPropertyName("facets")]
   public DatasetFacets Facets { get; set; }
}
