/*
 * Reads and writes lists of rule instance parameters as JSON with Newtonsoft.Json. Empty text and
 * an empty list map to each other: Deserialize turns null or empty text into an empty array, and
 * Serialize turns an empty list into an empty string instead of '[]'. TryDeserialize wraps
 * Deserialize and reports any exception as false.
 */
using Brivitro.DataQuality.Models.JsonParsers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Brivitro.DataQuality.Services.JsonParsers;

/// <summary>
/// Parser for operations related to the <see cref="RuleInstanceParameter"/> structure.
/// </summary>
public static class RuleInstanceParametersParser
{
    /// <summary>
    /// Deserializes the JSON string into a List of <see cref="RuleInstanceParameter"/>.
    /// </summary>
    /// <param name="parameters">JSON representation of <see cref="RuleInstanceParameter"/>.</param>
    /// <returns>Deserialized object containing the required list.</returns>
    public static IReadOnlyList<RuleInstanceParameter> Deserialize(string parameters)
    {
        // Null or empty text short-circuits to an empty array without calling the JSON library.
        if (string.IsNullOrEmpty(parameters))
        {
            return Array.Empty<RuleInstanceParameter>();
        }

        return JsonConvert.DeserializeObject<IReadOnlyList<RuleInstanceParameter>>(parameters);
    }

    /// <summary>
    /// Attempts to deserialize the JSON string into a List of <see cref="RuleInstanceParameter"/>
    /// </summary>
    /// <param name="parameters">JSON representation of <see cref="RuleInstanceParameter"/>.</param>
    /// <param name="ruleInstanceParameter">Deserialized object containing the required list or empty array if conversion fails.</param>
    /// <returns>True if deserialization succeeds, false otherwise.</returns>
    public static bool TryDeserialize(string parameters, out IReadOnlyList<RuleInstanceParameter> ruleInstanceParameter)
    {
        // The out value defaults to an empty array, so a failed parse still leaves a list that can
        // be enumerated, unlike the failed-row parsers, which leave null.
        ruleInstanceParameter = Array.Empty<RuleInstanceParameter>();
        try
        {

            // A missing or empty string counts as success and yields the empty array.
            ruleInstanceParameter = Deserialize(parameters);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Serializes the List of <see cref="RuleInstanceParameter"/> to a JSON string.
    /// </summary>
    /// <param name="parameters">Object containing the required list.</param>
    /// <returns>JSON representation of the object.</returns>
    public static string Serialize(this IReadOnlyList<RuleInstanceParameter> parameters)
    {
        // Returning an empty string matches Deserialize, so an empty list survives a round trip. A
        // null list throws from Any.
        if (!parameters.Any())
        {
            return string.Empty;
        }

        // Non-empty lists are written with enum values as names.
        return JsonConvert.SerializeObject(parameters, new StringEnumConverter());
    }
}
