/*
 * Adds a Bearer access token from the wrapped AzureAuthenticator to each outgoing Kiota request.
 * Graph calls reuse the authenticator's stored token until it nears expiry, then block while a new
 * one is acquired.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Kiota.Abstractions;
using Microsoft.Kiota.Abstractions.Authentication;

namespace Brivitro.Import.ConnectionHelpers.AzureAuthentication
{
    public class AzureAuthenticationProvider : IAuthenticationProvider
    {
        private readonly AzureAuthenticator authenticator;

        public AzureAuthenticationProvider(AzureAuthenticator authenticator)
        {
            this.authenticator = authenticator;
        }

        public Task AuthenticateRequestAsync(RequestInformation request, Dictionary<string, object> additionalAuthenticationContext = null, CancellationToken cancellationToken = default)
        {
            string accessToken = authenticator.GetToken();

            // Overwrites an existing Authorization header instead of adding a second value to it.
            if (request.Headers.ContainsKey("Authorization"))
            {
                request.Headers["Authorization"] = new[] { $"Bearer {accessToken}" };
            }
            else
            {
                request.Headers.Add("Authorization", new List<string> { $"Bearer {accessToken}" });
            }

            return Task.CompletedTask;
        }
    }
}
