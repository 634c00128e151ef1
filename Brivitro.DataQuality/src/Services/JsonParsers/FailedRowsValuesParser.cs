/*
 * Converts a list of failed-row values to and from JSON with Newtonsoft.Json, treating missing
 * input as an empty list.
 */
using Brivitro.DataQuality.Models.JsonParsers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Brivitro.DataQuality.Services.JsonParsers;

/// <summary>
/// Parser for operations related to the List of <see cref="FailedRowValue"/> structure.
/// </summary>
public static class FailedRowsValuesParser
{
    /// <summary>
    /// Deserializes the JSON string into an object.
    /// </summary>
    /// <param name="parameters">JSON representation of failed row values.</param>
    /// <returns>Deserialized object containing the required list.</returns>
    public static IReadOnlyList<FailedRowValue> Deserialize(string parameters)
    {
        // Null or empty text returns an empty array rather than null, so callers can enumerate the
        // result directly.
        if (string.IsNullOrEmpty(parameters))
        {
            return Array.Empty<FailedRowValue>();
        }

        // There is no Try wrapper in this parser, so badly formed JSON throws to the caller.
        return JsonConvert.DeserializeObject<IReadOnlyList<FailedRowValue>>(parameters);
    }

    /// <summary>
    /// Serializes the List of <see cref="FailedRowValue"/> to a JSON string.
    /// </summary>
    /// <param name="ruleParameters">Object containing the required list.</param>
    /// <returns>JSON representation of the object.</returns>
    public static string Serialize(this IReadOnlyList<FailedRowValue> ruleParameters)
    {
        // No enum converter is passed, unlike the sibling parsers, so any enum values are written
        // in Newtonsoft's default numeric form.
        return JsonConvert.SerializeObject(ruleParameters);
    }
}
