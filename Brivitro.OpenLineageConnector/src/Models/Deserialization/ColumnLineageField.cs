/*
 * Receives one entry of an OpenLineage column lineage facet from System.Text.Json: the input
 * fields an output field is built from, and a text description of the transformation.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.OpenLineageConnector.Models.Deserialization;

public class ColumnLineageField
{
   [JsonPropertyName("inputFields")]
   public List<InputField> InputFields { get; set; }

   [JsonPropertyName("transformationDescription")]
   public string TransformationDescription { get; set; }
}
