using System.Text.Json.Serialization;

namespace Brivitro.OpenLineageConnector.Models.Deserialization;

/// <summary>
/// A column of a dataset's schema.
/// </summary>
public class SchemaField
{
   [JsonPropertyName("name")]
   public string Name { get; set; }

   [JsonPropertyName("type")]
   public string Type { get; set; }

   [JsonPropertyName("description")]
   public string Description { get; set; }
}
