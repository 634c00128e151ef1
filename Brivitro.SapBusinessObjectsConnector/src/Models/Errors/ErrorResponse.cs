using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Errors;

/// <summary>
/// Error body of the web service, e.g. {"error":{"error_code":"WSR 00400","message":"..."}}.
/// </summary>
public class ErrorResponse
{
    [JsonPropertyName("error")]
    public Error Error { get; set; }
}
