/*
 * Holds the JSON object whose "universe" property carries one universe description.
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Universes;

public record DescribeUniverseResponse([property: JsonPropertyName("universe")] Universe Universe);
