/*
 * Deserializes a logon reply, reading its JSON "logonToken" field into Token.
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Authentication
{
    public record AuthenticationResponse([property: JsonPropertyName("logonToken")] string Token);
}
