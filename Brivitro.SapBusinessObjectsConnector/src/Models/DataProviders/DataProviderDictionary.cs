/*
 * Wraps the JSON "expression" array as a list of data provider expressions.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.DataProviders;

public record DataProviderDictionary([property: JsonPropertyName("expression")] List<DataProviderExpression> Expressions);
