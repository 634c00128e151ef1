/*
 * Converts failed-row data fields between JSON text and objects with Newtonsoft.Json. Deserialize
 * maps missing input to null, TryDeserialize turns any exception into a false return, and
 * Serialize writes enum values as names rather than numbers.
 */
using Brivitro.DataQuality.Models.JsonParsers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Text.Json;

namespace Brivitro.DataQuality.Services.JsonParsers;

/// <summary>
/// Parser for operations related to the <see cref="FailedRowDataFields"/> structure.
/// </summary>
public static class FailedRowDataFieldsParser
{
    /// <summary>
    /// Deserializes the JSON string into an object.
    /// </summary>
    /// <param name="dataFieldsJson">JSON representation of row data fields for failed row.</param>
    /// <returns>Deserialized object containing the required fields.</returns>
    public static FailedRowDataFields? Deserialize(string dataFieldsJson)
    {
        // Null or empty text gives null without calling the JSON library; whitespace-only text is
        // still passed on to it.
        if (string.IsNullOrEmpty(dataFieldsJson))
        {
            return null;
        }

        return JsonConvert.DeserializeObject<FailedRowDataFields>(dataFieldsJson);
    }

    /// <summary>
    /// Attempts to deserialize the JSON string into an object.
    /// </summary>
    /// <param name="dataFieldsJson">JSON representation of row data fields for failed row.</param>
    /// <param name="failedRowDataFields">Deserialized object containing the required fields or null if conversion fails.</param>
    /// <returns>True if deserialization succeeds, false otherwise.</returns>
    public static bool TryDeserialize(string dataFieldsJson, out FailedRowDataFields? failedRowDataFields)
    {
        // The out value is set first so that it stays null whenever parsing throws.
        failedRowDataFields = null;
        try
        {

            // True is also returned when Deserialize gives null for empty input, so callers must
            // check the out value as well as the return value.
            failedRowDataFields = Deserialize(dataFieldsJson);
            return true;
        }
        catch
        {
            // Every exception type is caught here, not only those caused by badly formed JSON.
            return false;
        }
    }

    /// <summary>
    /// Serializes the <see cref="FailedRowDataFields"/> to a JSON string.
    /// </summary>
    /// <param name="failedRowDataFields">Object containing the required fields.</param>
    /// <returns>JSON representation of the object.</returns>
    public static string Serialize(this FailedRowDataFields? failedRowDataFields)
    {
        // StringEnumConverter writes enums by name, so renaming an enum member changes the stored
        // text. A null input is written as JSON null.
        return JsonConvert.SerializeObject(failedRowDataFields, new StringEnumConverter());
    }
}
