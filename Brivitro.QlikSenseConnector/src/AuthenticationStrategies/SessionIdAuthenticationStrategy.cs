/*
 * Reuses an existing proxy session by sending its session id under the given cookie header name,
 * for both the engine location and the REST client.
 */
using Qlik.Engine;
using Qlik.Sense.RestClient;

namespace Brivitro.QlikSenseConnector.AuthenticationStrategies;

public class SessionIdAuthenticationStrategy : QlikSenseAuthenticationStrategy
{
    private readonly string sessionId;
    private readonly string cookieHeaderName;

    public SessionIdAuthenticationStrategy(string sessionId, string cookieHeaderName, bool validateCertificate) : base(validateCertificate)
    {
        this.sessionId = sessionId;
        this.cookieHeaderName = cookieHeaderName;
    }

    public override void Authenticate(ILocation location, RestClient restClient)
    {
        location.AsExistingSessionViaProxy(sessionId, cookieHeaderName, ValidateCertificate);
        // Same session id, cookie name and validation flag as the location call, plus an extra
        // literal true argument that only the REST client takes.
        restClient.AsExistingSessionViaProxy(sessionId, cookieHeaderName, true, ValidateCertificate);
    }
}
