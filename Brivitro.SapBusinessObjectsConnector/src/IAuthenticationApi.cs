/*
 * Contract for signing in: one call sends the request and returns a response, which may be null.
 */
using Brivitro.SapBusinessObjectsConnector.Models.Authentication;

namespace Brivitro.SapBusinessObjectsConnector;

public interface IAuthenticationApi
{
	Task<AuthenticationResponse?> Authenticate(AuthenticationRequest authenticationRequest,
		CancellationToken cancellationToken = default);
}
