using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Authentication
{
    /// <summary>
    /// Body of the "logon/long" request; Auth names the authentication type, e.g. "secEnterprise".
    /// </summary>
    public record AuthenticationRequest(
        [property: JsonPropertyName("userName")] string UserName,
        [property: JsonPropertyName("password")] string Password,
        [property: JsonPropertyName("auth")] string Auth);
}
