using System.Text.Json.Serialization;

namespace Brivitro.OpenLineageConnector.Models.Deserialization;

/// <summary>
/// An input column: its dataset (namespace and name) and the column (field) name.
/// </summary>
public class InputField
{
   [JsonPropertyName("namespace")]
   public string Namespace { get; set; }

   [JsonPropertyName("name")]
   public string Name { get; set; }

   [JsonPropertyName("field")]
   public string Field { get; set; }
}
