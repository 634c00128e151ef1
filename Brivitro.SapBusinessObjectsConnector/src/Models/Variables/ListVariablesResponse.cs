/*
 * Holds the JSON object whose "variables" property carries the summary of variables.
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Variables;

public record ListVariablesResponse([property: JsonPropertyName("variables")] VariablesSummary Variables);
