/*
 * Reads and writes lists of rule restrictions as JSON with Newtonsoft.Json, treating missing text
 * as an empty list and writing enum values by name.
 */
using Brivitro.DataQuality.Models.JsonParsers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace Brivitro.DataQuality.Services.JsonParsers;

/// <summary>
/// Parser for operations related to the <see cref="RuleRestriction"/> structure.
/// </summary>
public static class RuleRestrictionsParser
{
    /// <summary>
    /// Deserializes the JSON string into a List of <see cref="RuleRestriction"/>.
    /// </summary>
    /// <param name="restrictions">JSON representation of <see cref="RuleRestriction"/>.</param>
    /// <returns>Deserialized object containing the required list.</returns>
    public static IReadOnlyList<RuleRestriction> Deserialize(string restrictions)
    {
        // Null or empty text gives an empty array, never null; whitespace-only text is passed to
        // the parser.
        if (string.IsNullOrEmpty(restrictions))
        {
            return Array.Empty<RuleRestriction>();
        }

        // Badly formed JSON throws to the caller, because no Try variant exists here.
        return JsonConvert.DeserializeObject<IReadOnlyList<RuleRestriction>>(restrictions);
    }

    /// <summary>
    /// Serializes the List of <see cref="RuleRestriction"/> to a JSON string.
    /// </summary>
    /// <param name="ruleParameters">Object containing the required list.</param>
    /// <returns>JSON representation of the object.</returns>
    public static string Serialize(this IReadOnlyList<RuleRestriction> ruleParameters)
    {
        // Enum values are written by name, so renaming an enum member changes the stored JSON.
        return JsonConvert.SerializeObject(ruleParameters, new StringEnumConverter());
    }
}
