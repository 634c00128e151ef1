/*
 * Verifies access to an Azure Data Factory instance through Azure AD authentication.
 * GetConnectionString merges stored authentication settings JSON with the subscription, resource
 * group and factory name into a single JSON connection string. TryConnectionAsync reads that JSON
 * back, reuses an authenticator from an existing connection wrapper when one is supplied, and
 * otherwise creates and tests a new one. It acquires a token and, unless only required fields are
 * wanted, fetches the factory through the management API to confirm it is reachable. The
 * synchronous TryConnection simply blocks on the async path, and all exceptions end up as failed
 * ConnectionResults.
 */
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using Brivitro.Import.Helpers.AzureAuthentication;
using Brivitro.Import.Models;
using Brivitro.Import.Models.AzureDataFactory;
using static Brivitro.Shared.Enums.AzureAuthenticationTypeEnum;
using Microsoft.Azure.Management.DataFactory;
using Microsoft.Rest;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class AzureDataFactoryConnectionsSupport : Interfaces.IConnectionsSupport
    {
        /// <summary>
        /// Scopes passed to each new AzureAuthenticator, keyed by authentication type: delegated
        /// user_impersonation scopes for access tokens and .default scopes for client secrets. Each
        /// AzureScope lists one management endpoint per Azure cloud.
        /// </summary>
        public Dictionary<AzureAuthenticationType, List<AzureScope>> Scopes { get; } = new Dictionary<AzureAuthenticationType, List<AzureScope>>
        {
            { AzureAuthenticationType.Access_Token, new List<AzureScope>
                {
                    new AzureScope("https://management.azure.com/user_impersonation",
                        "https://management.usgovcloudapi.net/user_impersonation",
                        "https://management.chinacloudapi.cn/user_impersonation",
                        "https://management.microsoftazure.de/user_impersonation")
                }
            },
            { AzureAuthenticationType.Client_Secret, new List<AzureScope>
                {
                    new AzureScope("https://management.azure.com/.default",
                        "https://management.usgovcloudapi.net/.default",
                        "https://management.chinacloudapi.cn/.default",
                        "https://management.microsoftazure.de/.default")
                }
            }
        };

        public void CloseConnection(object connection)
        {
            // Connection doesn't need to be closed explicitly 
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
                throw new ArgumentException("Connection parameters object cannot be null.");

            var resource = parameters.Param6;
            var password = parameters.Password;

            // Param6 holds the authentication settings JSON; the password is supplied separately
            // to LoadFromJSON.
            var azureAuthenticationSettings = Brivitro.Import.Helpers.AzureAuthentication.AzureAuthenticationSettingsHelper.LoadFromJSON(resource, password);

            // Any resource already in the loaded settings is replaced with the subscription from
            // Param2, the resource group from Host and the factory name from Database.
            azureAuthenticationSettings.Resource = new AzureAuthenticationResource
            {
                Subscription = parameters.Param2,
                ResourceGroup = parameters.Host,
                Resource = parameters.Database
            };

            return Brivitro.Import.Helpers.AzureAuthentication.AzureAuthenticationSettingsHelper.SaveToJSON(azureAuthenticationSettings, false);
        }
        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            // Task.Run moves the async work onto the thread pool before blocking on it; exceptions
            // are already converted to results inside TryConnectionAsync.
            return Task.Run(() => TryConnectionAsync(tryConnectionParameters)).GetAwaiter().GetResult();
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            try
            {
                // When the caller passes an existing wrapper, its authenticator is reused so no
                // new sign-in or connection test is needed; any other type yields null here.
                var connection = tryConnectionParameters.Connection as AzureDataFactoryAzureAuthWrapper;

                var connString = tryConnectionParameters.ConnectionStringBuilder();
                // The string is the JSON produced by GetConnectionString, so it is read with an
                // empty password, and Resource must be filled in or the next line throws into the
                // catch.
                var azureSettings = AzureAuthenticationSettingsHelper.LoadFromJSON(connString, "");
                var subscriptionId = azureSettings.Resource.Subscription;
                var resourceGroupName = azureSettings.Resource.ResourceGroup;
                var factoryName = azureSettings.Resource.Resource;

                return await TryConnectionForAzureAuthAsync(subscriptionId, resourceGroupName, factoryName, azureSettings, connection?.AzureAuthenticator,
                    tryConnectionParameters.UseOnlyRequiredFields);
            }
            catch (Exception e)
            {
                return new ConnectionResult(e, e.Message);
            }
        }

        private async Task<ConnectionResult> TryConnectionForAzureAuthAsync(string subscriptionId, string resourceGroupName, string factoryName, AzureAuthenticationSettings settings,
            AzureAuthenticator azureAuthenticator = null, bool useOnlyRequiredFields = false)
        {
            // Only a freshly created authenticator is tested first; a reused one goes straight to
            // token acquisition.
            if (azureAuthenticator is null)
            {
                azureAuthenticator = new AzureAuthenticator(settings, Scopes);

                if (!await azureAuthenticator.TestConnectionAsync())
                {
                    // canShowLoginTab marks the failure as one that signing in again could
                    // resolve.
                    return new ConnectionResult(null, "Could not acquire the access token", canShowLoginTab: true);
                }
            }

            string token = await azureAuthenticator.GetTokenAsync();

            if (string.IsNullOrEmpty(token))
            {
                return new ConnectionResult(null, "Could not acquire the access token", canShowLoginTab: true);
            }

            var connObject = new AzureDataFactoryAzureAuthWrapper()
            {
                AzureAuthenticator = azureAuthenticator,
                SubscriptionId = subscriptionId
            };

            // In this mode the factory lookup is skipped, so the result only proves a token could
            // be obtained.
            if (useOnlyRequiredFields)
            {
                return new ConnectionResult(null, null, connObject);
            }

            var tokenCredentials = new TokenCredentials(token);
            var dataFactoryClient = new DataFactoryManagementClient(tokenCredentials)
            {
                SubscriptionId = subscriptionId
            }.Factories;

            // The response is discarded; GetAsync is called only to prove the token can read this
            // factory in the given resource group, and any failure is thrown to
            // TryConnectionAsync's catch.
            _ = await dataFactoryClient.GetAsync(resourceGroupName, factoryName);

            // The returned wrapper keeps the authenticator and subscription but not the resource
            // group or factory name.
            return new ConnectionResult(null, null, connObject);
        }
    }
}
