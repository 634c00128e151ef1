/*
 * Authenticates through the proxy with Windows NTLM credentials, applying the same credential and
 * certificate validation flag to the engine location and the REST client.
 */
using Qlik.Engine;
using Qlik.Sense.RestClient;
using System.Net;

namespace Brivitro.QlikSenseConnector.AuthenticationStrategies;

public class NTLMAuthenticationStrategy : QlikSenseAuthenticationStrategy
{
    public string UserDirectory { get; set; }
    public string UserId { get; set; }
    public string UserPassword { get; set; }

    public NTLMAuthenticationStrategy(string userDirectory, string userId, string userPassword, bool certificateValidate)
        : base(certificateValidate)
    {
        UserDirectory = userDirectory;
        UserId = userId;
        UserPassword = userPassword;
    }

    public override void Authenticate(ILocation location, RestClient restClient)
    {
        // NetworkCredential takes user name, password, then domain, so UserDirectory is passed as
        // the domain; one credential object is shared by both clients.
        var credentials = new NetworkCredential(UserId, UserPassword, UserDirectory);
        location.AsNtlmUserViaProxy(credentials, ValidateCertificate);
        restClient.AsNtlmUserViaProxy(credentials, ValidateCertificate);
    }
}
