/*
 * Sends the credentials as a JSON POST to the relative path logon/long and returns the
 * deserialized AuthenticationResponse; a non-success status surfaces as ClientApiException.
 */
using Brivitro.SapBusinessObjectsConnector.Models.Authentication;

namespace Brivitro.SapBusinessObjectsConnector;

public class AuthenticationApiClient : ApiClient, IAuthenticationApi
{
	public AuthenticationApiClient(HttpClient httpClient) : base(httpClient)
	{ }

	public async Task<AuthenticationResponse?> Authenticate(AuthenticationRequest authenticationRequest,
		CancellationToken cancellationToken = default)
	{
		string request = "logon/long";
		return await HttpPost<AuthenticationRequest, AuthenticationResponse>(httpClient, request, authenticationRequest, cancellationToken);
	}
}
