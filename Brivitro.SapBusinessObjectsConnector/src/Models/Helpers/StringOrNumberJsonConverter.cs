using System.Text.Json;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Helpers;

/// <summary>
/// Reads an id that the service sends either as a JSON number or as a string into a string.
/// </summary>
public class StringOrNumberJsonConverter : JsonConverter<string>
{
    public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        return reader.TokenType switch
        {
            JsonTokenType.Number => reader.TryGetInt64(out var number) ? number.ToString() : reader.GetDouble().ToString(System.Globalization.CultureInfo.InvariantCulture),
            JsonTokenType.Null => null,
            _ => reader.GetString()
        };
    }

    public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(value);
    }
}
