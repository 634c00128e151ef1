/*
 * Converts failed-row sort fields between JSON text and objects with Newtonsoft.Json. Missing
 * input becomes null, the Try variant turns any exception into false, and enums are written by
 * name.
 */
using Brivitro.DataQuality.Models.JsonParsers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Text.Json;

namespace Brivitro.DataQuality.Services.JsonParsers;

/// <summary>
/// Parser for operations related to the <see cref="FailedRowSortFields"/> structure.
/// </summary>
public static class FailedRowSortFieldsParser
{
    /// <summary>
    /// Deserializes the JSON string into an object.
    /// </summary>
    /// <param name="sortFieldsJson">JSON representation of sort fields for failed row.</param>
    /// <returns>Deserialized object containing the required fields.</returns>
    public static FailedRowSortFields? Deserialize(string sortFieldsJson)
    {
        // Null or empty text gives null without parsing; whitespace-only text still reaches the
        // JSON library.
        if (string.IsNullOrEmpty(sortFieldsJson))
        {
            return null;
        }

        return JsonConvert.DeserializeObject<FailedRowSortFields>(sortFieldsJson);
    }

    /// <summary>
    /// Attempts to deserialize the JSON string into an object.
    /// </summary>
    /// <param name="dataFieldsJson">JSON representation of sort fields for failed row.</param>
    /// <param name="failedRowSortFields">Deserialized object containing the required fields or null if conversion fails.</param>
    /// <returns>True if deserialization succeeds, false otherwise.</returns>
    public static bool TryDeserialize(string dataFieldsJson, out FailedRowSortFields? failedRowSortFields)
    {
        // The out value starts as null, so it stays null when Deserialize throws.
        failedRowSortFields = null;
        try
        {

            // Empty input also returns true with a null out value, so callers cannot rely on the
            // return value alone to get an object.
            failedRowSortFields = Deserialize(dataFieldsJson);
            return true;
        }
        catch
        {
            // All exceptions are swallowed, whatever their cause.
            return false;
        }
    }

    /// <summary>
    /// Serializes the <see cref="FailedRowSortFields"/> to a JSON string.
    /// </summary>
    /// <param name="failedRowSortFields">Object containing the required fields.</param>
    /// <returns>JSON representation of the object.</returns>
    public static string Serialize(this FailedRowSortFields? failedRowSortFields)
    {
        // Enum values are written as names. A null object serializes to JSON null rather than an
        // empty string.
        return JsonConvert.SerializeObject(failedRowSortFields, new StringEnumConverter());
    }
}
