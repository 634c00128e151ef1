using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Errors;

/// <summary>
/// The SAP error code (such as "WSR 00400") and its message.
/// </summary>
public class Error
{
    [JsonPropertyName("error_code")]
    public string ErrorCode { get; set; }

    [JsonPropertyName("message")]
    public string Message { get; set; }
}
