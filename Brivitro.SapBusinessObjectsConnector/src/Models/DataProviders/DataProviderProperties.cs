/*
 * Wraps the JSON "property" array as the data provider's list of key/value properties.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.DataProviders;

public record DataProviderProperties([property: JsonPropertyName("property")] List<DataProviderProperty> Properties);
