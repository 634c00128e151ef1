/*
 * Holds the JSON object whose "variable" property carries one variable description.
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Variables;

public record DescribeVariableResponse([property: JsonPropertyName("variable")] Variable Variable);
