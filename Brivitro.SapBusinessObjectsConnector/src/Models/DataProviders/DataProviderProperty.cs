/*
 * Holds one data provider property, reading its key from "@key" and its value from "$".
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.DataProviders;

public record DataProviderProperty(
    [property: JsonPropertyName("@key")]
    string Key,
    [property: JsonPropertyName("$")]
    string Value);
