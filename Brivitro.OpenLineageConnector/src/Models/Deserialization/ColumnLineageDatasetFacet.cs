using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.OpenLineageConnector.Models.Deserialization;

/// <summary>
/// For each output column (by name), the input columns it was computed from.
/// </summary>
public class ColumnLineageDatasetFacet
{
   [JsonPropertyName("fields")]
   public Dictionary<string, ColumnLineageField> Fields { get; set; }
}
