/*
 * Reads and writes lists of rule definition parameters as JSON with Newtonsoft.Json, mapping null
 * or empty text to an empty list and writing enum values by name.
 */
using Brivitro.DataQuality.Models.JsonParsers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace Brivitro.DataQuality.Services.JsonParsers;

/// <summary>
/// Parser for operations related to the <see cref="RuleDefinitionParameter"/> structure.
/// </summary>
public static class RuleDefinitionParametersParser
{
    /// <summary>
    /// Deserializes the JSON string into a List of <see cref="RuleDefinitionParameter"/>.
    /// </summary>
    /// <param name="parameters">JSON representation of <see cref="RuleDefinitionParameter"/>.</param>
    /// <returns>Deserialized object containing the required list.</returns>
    public static IReadOnlyList<RuleDefinitionParameter> Deserialize(string parameters)
    {
        // Missing text gives an empty array, never null, so callers can iterate over the result
        // without checking it.
        if (string.IsNullOrEmpty(parameters))
        {
            return Array.Empty<RuleDefinitionParameter>();
        }

        // Badly formed JSON throws here, since this parser has no Try variant.
        return JsonConvert.DeserializeObject<IReadOnlyList<RuleDefinitionParameter>>(parameters);
    }

    /// <summary>
    /// Serializes the List of <see cref="RuleDefinitionParameter"/> to a JSON string.
    /// </summary>
    /// <param name="ruleParameters">Object containing the required list.</param>
    /// <returns>JSON representation of the object.</returns>
    public static string Serialize(this IReadOnlyList<RuleDefinitionParameter> ruleParameters)
    {
        // Enum values are written as names, which Newtonsoft's default reader also accepts when
        // the text is read back.
        return JsonConvert.SerializeObject(ruleParameters, new StringEnumConverter());
    }
}
