/*
 * Obtains Azure AD access tokens through MSAL, either by interactive user sign-in or as a service
 * principal. The constructor picks the scopes for the configured flow and cloud. The Application
 * property builds a public or confidential client from the settings on first use and keeps it.
 * GetToken, GetTokenAsync and both TestConnection methods go through GetAuthenticationResultAsync
 * and store its result. IsTokenCloseToExpire then uses that result to decide whether the stored
 * token can be handed out again, and GetUserName reads the account from it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Import.Enums;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using Microsoft.Identity.Client;
using Azure.Identity;

namespace Brivitro.Import.ConnectionHelpers.AzureAuthentication
{
    public class AzureAuthenticator
    {
        /// <summary>
        /// Message for the exception thrown when no client application could be built or its type
        /// is not handled.
        /// </summary>
        private const string APPLICATION_INICIALIZATION_ERROR = "Authentication error. Error while initializing client application for Azure authentication.";
        private const string LOCALHOST_URL = "http://localhost";

        /// <summary>
        /// Scope strings sent with every token request; fixed at construction.
        /// </summary>
        private readonly string[] scopes;
        public string[] Scopes { get { return scopes; } }
        /// <summary>
        /// True when no token exists yet or its expiry falls within ten minutes. For
        /// example, expiry at 12:05 is close to expire at 11:56.
        /// </summary>
        public bool IsTokenCloseToExpire
        {
            get
            {
                if (authenticationResult is not null)
                {
                    return authenticationResult.ExpiresOn.UtcDateTime < DateTime.UtcNow.Add(new TimeSpan(0, 10, 0));
                }

                return true;
            }
        }

        private IClientApplicationBase application;
        /// <summary>
        /// Built once: the first non-null application is kept, so later changes to the settings'
        /// authority or flow do not rebuild it. Returns null when settings are null or no client
        /// could be built.
        /// </summary>
        public IClientApplicationBase Application
        {
            get
            {
                if (settings is not null)
                {
                    if (settings.AuthenticationType == AzureAuthenticationTypeEnum.AzureAuthenticationType.InteractiveAuthentication)
                    {
                        // A null Authority falls back to AzureCloud.
                        switch (settings.InteractiveAuthenticationSettings?.Authority ?? Authority.AzureCloud)
                        {
                            case Authority.AzureCloud:
                                if (application is null)
                                {
                                    application = CreateAzureCloudApplication();
                                }

                                break;
                            case Authority.B2C:
                                if (application is null)
                                {
                                    application = CreateB2CApplication();
                                }

                                break;
                            case Authority.ADFS:
                                if (application is null)
                                {
                                    application = CreateADFSApplication();
                                }

                                break;
                            // An unknown authority leaves application null, which makes
                            // GetAuthenticationResultAsync throw.
                            default:
                                break;
                        }
                    }
                    else if (application is null)
                    {
                        //For now default to cloud for service principal
                        application = CreateAzureCloudApplication();
                    }
                }

                return application;
            }
            private set
            {
                application = value;
            }
        }

        private AuthenticationResult authenticationResult;
        private readonly AzureAuthenticationSettings settings;

        public AzureAuthenticator(AzureAuthenticationSettings settings, System.Collections.Generic.Dictionary<AzureAuthenticationTypeEnum.AzureAuthenticationType, System.Collections.Generic.List<AzureScope>> scopes)
        {
            this.settings = settings;

            // Looks up the scope list for the flow and resolves each scope for the configured
            // cloud instance. Scopes with no value for that cloud are dropped, and a flow with no
            // entry yields an empty array.
            this.scopes = scopes.GetValueOrDefault(settings.AuthenticationType)
                ?.Select(x => x.GetScopeForCloudInstanceOrDefault(settings.CloudInstance))
                ?.Where(x => x != null)
                ?.ToArray() ?? Array.Empty<string>();
        }

        private IClientApplicationBase CreateAzureCloudApplication()
        {
            // Returns a public client for interactive sign-in, a confidential client for a service
            // principal, or null if the matching settings object is null.
            if (settings.AuthenticationType == AzureAuthenticationTypeEnum.AzureAuthenticationType.InteractiveAuthentication && settings.InteractiveAuthenticationSettings is not null)
            {
                var options = new PublicClientApplicationOptions
                {
                    ClientId = settings.InteractiveAuthenticationSettings.ClientId
                };
                if (settings.InteractiveAuthenticationSettings.AuthorityAudience.HasValue) options.AadAuthorityAudience = settings.InteractiveAuthenticationSettings.AuthorityAudience.Value;
                if (settings.InteractiveAuthenticationSettings.CloudInstance.HasValue) options.AzureCloudInstance = settings.InteractiveAuthenticationSettings.CloudInstance.Value;
                // The tenant is set only for the single-organization audience; the other audiences
                // need no tenant.
                if (settings.InteractiveAuthenticationSettings.AuthorityAudience == AadAuthorityAudience.AzureAdMyOrg) options.TenantId = settings.InteractiveAuthenticationSettings.TenantId;
                // Redirecting to localhost lets MSAL receive the sign-in reply from the system
                // browser on a loopback port.
                return PublicClientApplicationBuilder
                    .CreateWithApplicationOptions(options)
                    .WithRedirectUri(LOCALHOST_URL)
                    .Build();
            }
            else if (settings.AuthenticationType == AzureAuthenticationTypeEnum.AzureAuthenticationType.ServicePrincipalAuthentication && settings.ServicePrincipalAuthenticationSettings is not null)
            {
                // Maps the MSAL cloud enum to the Azure.Identity authority host. A null value,
                // AzurePublic or any other value gives the public cloud.
                var cloudAuthority = settings.ServicePrincipalAuthenticationSettings.CloudInstance switch
                {
                    AzureCloudInstance.AzureChina => AzureAuthorityHosts.AzureChina,
                    AzureCloudInstance.AzureGermany => AzureAuthorityHosts.AzureGermany,
                    AzureCloudInstance.AzureUsGovernment => AzureAuthorityHosts.AzureGovernment,
                    _ => AzureAuthorityHosts.AzurePublicCloud,
                };

                // The tenant id is resolved against the authority host, so it becomes the
                // authority path beneath that host; true asks MSAL to validate the authority.
                return ConfidentialClientApplicationBuilder
                    .Create(settings.ServicePrincipalAuthenticationSettings.ClientId)
                    .WithClientSecret(settings.ServicePrincipalAuthenticationSettings.ClientSecret)
                    .WithAuthority(new Uri(cloudAuthority, settings.ServicePrincipalAuthenticationSettings.TenantId), true)
                    .Build();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// B2C and ADFS clients take their authority from the Url setting instead of from a cloud
        /// instance and tenant.
        /// </summary>
        private IPublicClientApplication CreateB2CApplication()
        {
            return PublicClientApplicationBuilder
                .Create(settings.InteractiveAuthenticationSettings.ClientId)
                .WithB2CAuthority(settings.InteractiveAuthenticationSettings.Url)
                .Build();
        }

        private IPublicClientApplication CreateADFSApplication()
        {
            return PublicClientApplicationBuilder
                .Create(settings.InteractiveAuthenticationSettings.ClientId)
                .WithAdfsAuthority(settings.InteractiveAuthenticationSettings.Url)
                .Build();
        }

        /// <summary>
        /// Blocks on the async acquisition through Task.Run, so failures surface as an
        /// AggregateException from Result. Unlike TestConnectionAsync, no error code is turned into
        /// false here.
        /// </summary>
        public bool TestConnection()
        {
            try
            {
                // Microsoft .NET sync methods are dangerous, so we'll have to urilize:
                // https://stackoverflow.com/questions/9343594/how-to-call-asynchronous-method-from-synchronous-method-in-c
                var result = Task.Run(() => GetAuthenticationResultAsync()).Result;
                authenticationResult = result;
                // A result without an access token counts as a failed connection.
                return !string.IsNullOrEmpty(result?.AccessToken);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public async Task<bool> TestConnectionAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                var result = await GetAuthenticationResultAsync(cancellationToken).ConfigureAwait(false);
                authenticationResult = result;
                return !string.IsNullOrEmpty(result?.AccessToken);
            }
            catch (MsalServiceException msalServiceException)
            {
                // Missing consent, or a sign-in the user cancels (handled below), is reported as a
                // failed test rather than an exception; every other MSAL error is rethrown.
                if (msalServiceException.ErrorCode.Equals("consent_required"))
                {
                    return false;
                }

                throw;
            }
            catch (MsalClientException msalClientException)
            {
                if (msalClientException.ErrorCode.Equals("authentication_canceled"))
                {
                    return false;
                }

                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the stored token while it has more than ten minutes left. Otherwise it acquires
        /// a new one, blocking the caller, and stores it for later calls.
        /// </summary>
        public string GetToken()
        {
            if (!IsTokenCloseToExpire)
            {
                return authenticationResult.AccessToken;
            }

            // Microsoft .NET sync methods are dangerous, so we'll have to urilize:
            // https://stackoverflow.com/questions/9343594/how-to-call-asynchronous-method-from-synchronous-method-in-c
            var result = Task.Run(() => GetAuthenticationResultAsync()).Result;
            authenticationResult = result;
            return result.AccessToken;
        }

        /// <summary>
        /// Async form of GetToken with the same reuse rule; it takes no cancellation token, so
        /// acquisition cannot be cancelled.
        /// </summary>
        public async Task<string> GetTokenAsync()
        {
            if (!IsTokenCloseToExpire)
            {
                return authenticationResult.AccessToken;
            }

            var result = await GetAuthenticationResultAsync();
            authenticationResult = result;
            return result.AccessToken;
        }

        /// <summary>
        /// Empty until a token has been acquired, or when the stored result carries no account.
        /// </summary>
        public string GetUserName()
        {
            return authenticationResult?.Account?.Username ?? string.Empty;
        }

        /// <summary>
        /// Public clients try a silent request with the first cached account and fall back to an
        /// interactive browser sign-in. Confidential clients use the client-credentials flow.
        /// Throws when no client exists or its type is neither of these.
        /// </summary>
        private async Task<AuthenticationResult> GetAuthenticationResultAsync(CancellationToken cancellationToken = default)
        {
            if (Application is null)
            {
                throw new Exception(APPLICATION_INICIALIZATION_ERROR);
            }
            AuthenticationResult result = null;
            var accounts = await Application.GetAccountsAsync().ConfigureAwait(false);

            if (Application is PublicClientApplication publicClientApplication)
            {
                // With no cached account this is null, so the silent call fails with
                // MsalUiRequiredException and the browser sign-in runs.
                var account = accounts.FirstOrDefault();
                try
                {
                    result = await publicClientApplication.AcquireTokenSilent(scopes, account).ExecuteAsync(cancellationToken).ConfigureAwait(false);
                }
                catch (MsalUiRequiredException ex)
                {
                    // MsalUiRequiredException sent because either silent authentication was not possible,
                    // or additional acquireToken calls are required (scope admin consent).
                    result = await publicClientApplication.AcquireTokenInteractive(scopes)
                        .WithUseEmbeddedWebView(false)
                        .ExecuteAsync(cancellationToken).ConfigureAwait(false);
                }
            }
            else if (Application is ConfidentialClientApplication confidentialClientApplication)
            {
                var account = accounts.FirstOrDefault();
                // Tokens are requested for the application itself, so no user sign-in takes place.
                result = await confidentialClientApplication.AcquireTokenForClient(scopes).ExecuteAsync(cancellationToken).ConfigureAwait(false);
            }
            else
            {
                throw new Exception(APPLICATION_INICIALIZATION_ERROR);
            }

            return result;
        }
    }
}
