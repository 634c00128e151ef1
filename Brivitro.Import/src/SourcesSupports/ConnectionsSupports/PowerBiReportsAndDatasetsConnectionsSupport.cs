/*
 * Manages a `PowerBiConnectionObject` that bundles an Azure authenticator, a Power BI API client
 * and cached ADOMD connections keyed by dataset and by workspace. The connection "string" is Azure
 * authentication settings JSON whose resource is set from the host. Opening reuses a passed-in
 * connection object unless the reports-usage scope requirement has changed, in which case a new
 * authenticator is created and its token is tested. It then optionally sets an XMLA endpoint,
 * calls the API, checks that the workspace exists and confirms an ADOMD session. Closing disposes
 * the client and every cached connection and empties both caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using Brivitro.Import.Helpers;
using Brivitro.Import.Helpers.AzureAuthentication;
using Brivitro.Import.Helpers.PowerBi;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Shared.Enums;
using Microsoft.AnalysisServices.AdomdClient;
using Microsoft.PowerBI.Api;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class PowerBiReportsAndDatasetsConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            var powerBiConnectionObject = connection as PowerBiConnectionObject;
            powerBiConnectionObject?.PowerBIClient?.Dispose();
            // A null connection object falls back to an empty dictionary, so the loop simply does
            // nothing.
            var datasetConnections = powerBiConnectionObject?.datasetConnections ?? new Dictionary<string, AdomdConnection>();
            foreach (var conn in datasetConnections)
            {
                conn.Value?.Dispose();
            }
            var workspaceConnections = powerBiConnectionObject?.workspaceConnections ?? new Dictionary<string, AdomdConnection>();
            foreach (var conn in workspaceConnections)
            {
                conn.Value?.Dispose();
            }

            // The caches are cleared after disposal, so neither dictionary holds disposed
            // connections afterwards.
            powerBiConnectionObject?.workspaceConnections?.Clear();
            powerBiConnectionObject?.datasetConnections?.Clear();
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }

            // `Param3` carries the settings JSON, decoded together with `Password`. The host then
            // becomes the Azure resource in the saved JSON.
            var settings = AzureAuthenticationSettingsHelper.LoadFromJSON(parameters.Param3, parameters.Password);
            settings.Resource = new AzureAuthenticationResource { Resource = parameters.Host };
            return AzureAuthenticationSettingsHelper.SaveToJSON(settings, false);
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            // A connection object passed in is reused when its scopes still fit.
            PowerBiConnectionObject connectionObject = tryConnectionParameters.Connection as PowerBiConnectionObject;

            try
            {
                var workspaceName = tryConnectionParameters.DatabaseName;
                // The builder returns the JSON produced by `GetConnectionString`, which is loaded
                // again here with an empty password argument.
                var settings = AzureAuthenticationSettingsHelper.LoadFromJSON(tryConnectionParameters.ConnectionStringBuilder(), "");

                var importReportsUsage = tryConnectionParameters.ImportReportsUsage;
                var useOnlyRequiredFields = tryConnectionParameters.UseOnlyRequiredFields;

                // `ReportsUsageImportScopesChanged` edits the shared `PowerBiConsts.Scopes` table
                // before the new authenticator is built from that table. Keeping this order is
                // what lets the new authenticator carry the updated scopes.
                if (connectionObject == null || ReportsUsageImportScopesChanged(importReportsUsage, connectionObject.AzureAuthenticator.Scopes, settings))
                {
                    var azureAuthenticator = new AzureAuthenticator(settings, PowerBiConsts.Scopes);
                    connectionObject = new PowerBiConnectionObject(azureAuthenticator);

                    if (!azureAuthenticator.TestConnection())
                    {
                        return new ConnectionResult(null, "Could not acquire the access token", true);
                    }
                }

                // An XMLA string exists only when the resource is a custom endpoint; the built-in
                // Power BI resource names yield null.
                var xmlaConnectionString = GetXmlaConnectionString(tryConnectionParameters.ConnectionStringBuilder);
                if (!string.IsNullOrWhiteSpace(xmlaConnectionString))
                {
                    connectionObject.UpdateXmlaEndpoint(xmlaConnectionString);
                }
                // The result is discarded; the call acts as a live API request whose failure is
                // reported through the catch.
                connectionObject.PowerBIClient.Groups.GetGroups();
                // The workspace check is skipped when only required fields are in use. When it
                // runs, it fetches the groups again.
                if (!useOnlyRequiredFields && !CheckIfWorkspaceExists(workspaceName, connectionObject.PowerBIClient))
                {
                    return new ConnectionResult(null, $"{workspaceName} workspace does not exists!", true);
                }

                // Unlike the async version, the ADOMD check here runs even when `workspaceName` is
                // null.
                if (!TryAdomdConnection(connectionObject.GetAdomdClient(workspaceName)))
                {
                    return new ConnectionResult(null, "Couldn't connect to a AdomdClient!", true);
                }
            }
            catch (Exception ex)
            {
                // Any exception is returned with its raw message.
                return new ConnectionResult(ex, ex.Message);
            }
            return new ConnectionResult(null, null, connectionObject);
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            PowerBiConnectionObject connectionObject = tryConnectionParameters.Connection as PowerBiConnectionObject;

            try
            {
                var workspaceName = tryConnectionParameters.DatabaseName;
                var settings = AzureAuthenticationSettingsHelper.LoadFromJSON(tryConnectionParameters.ConnectionStringBuilder(), "");

                var importReportsUsage = tryConnectionParameters.ImportReportsUsage;
                var useOnlyRequiredFields = tryConnectionParameters.UseOnlyRequiredFields;
                var cancellationToken = tryConnectionParameters.CancellationToken;

                if (connectionObject == null || ReportsUsageImportScopesChanged(importReportsUsage, connectionObject.AzureAuthenticator.Scopes, settings))
                {
                    var azureAuthenticator = new AzureAuthenticator(settings, PowerBiConsts.Scopes);
                    connectionObject = new PowerBiConnectionObject(azureAuthenticator);

                    if (!await azureAuthenticator.TestConnectionAsync(cancellationToken).ConfigureAwait(false))
                    {
                        return new ConnectionResult(null, "Could not acquire the access token", true);
                    }
                }

                var xmlaConnectionString = GetXmlaConnectionString(tryConnectionParameters.ConnectionStringBuilder);
                if (!string.IsNullOrWhiteSpace(xmlaConnectionString))
                {
                    connectionObject.UpdateXmlaEndpoint(xmlaConnectionString);
                }

                connectionObject.PowerBIClient.Groups.GetGroups();
                if (!useOnlyRequiredFields && !CheckIfWorkspaceExists(workspaceName, connectionObject.PowerBIClient))
                {
                    return new ConnectionResult(null, $"{workspaceName} workspace does not exists!", true);
                }

                // The ADOMD session is checked only when a workspace name is given.
                if(workspaceName != null) {
                    if (!TryAdomdConnection(connectionObject.GetAdomdClient(workspaceName)))
                    {
                        return new ConnectionResult(null, "Couldn't connect to a AdomdClient!", true);
                    }
                }
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
            return new ConnectionResult(null, null, connectionObject);
        }

        /// <summary>
        /// A null client or an empty session ID counts as failure.
        /// </summary>
        private bool TryAdomdConnection(AdomdConnection adomdClient)
        {
            return !string.IsNullOrEmpty(adomdClient?.SessionID);
        }
        private bool CheckIfWorkspaceExists(string workspsaceName, PowerBIClient client)
        {
            // Matches the workspace by exact, case-sensitive name against the groups returned by
            // the API.
            return (client.Groups.GetGroups().Value.Where(group => group.Name.Equals(workspsaceName))?.FirstOrDefault()) != null;
        }

        /// <summary>
        /// Connects only when the server is not already connected, and reports the `Connected`
        /// state after the attempt.
        /// </summary>
        private bool TryXmlaConnection(string xmlaConnectionString, Microsoft.AnalysisServices.Server server)
        {
            var isConnected = server.Connected;
            if (!isConnected)
            {
                server.Connect(xmlaConnectionString);
                isConnected = server.Connected;
            }
            return isConnected;
        }

        /// <summary>
        /// Only User authentication is affected, and a null `importReportsUsage` counts as false.
        /// If usage import is on and the tenant read-all scope for the cloud instance is missing,
        /// that scope set is added and the method returns true. If usage import is off and the
        /// scope is present, it is removed and the method returns true. Every other case returns
        /// false and keeps the existing object.
        /// </summary>
        private bool ReportsUsageImportScopesChanged(bool? importReportsUsage, string[] connScopes, AzureAuthenticationSettings settings)
        {
            if (settings.AuthenticationType == AzureAuthenticationTypeEnum.AzureAuthenticationType.User)
            {
                var tenantReadAllScope = PowerBiConsts.tenantReadAllScopes.GetScopeForCloudInstanceOrDefault(settings.CloudInstance);
                if (importReportsUsage.GetValueOrDefault(false))
                {
                    if (!connScopes.Contains(tenantReadAllScope))
                    {
                        // This edits the static scope table, so every later User-type
                        // authenticator built from `PowerBiConsts.Scopes` includes the tenant
                        // read-all scopes.
                        PowerBiConsts.Scopes[settings.AuthenticationType].Add(PowerBiConsts.tenantReadAllScopes);
                        return true;
                    }
                    return false;
                }
                else
                {
                    if (connScopes.Contains(tenantReadAllScope))
                    {
                        PowerBiConsts.Scopes[settings.AuthenticationType].Remove(PowerBiConsts.tenantReadAllScopes);
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null for an empty resource and for POWER_BI or MS_FABRIC_POWER_BI, compared
        /// without regard to case, so "power_bi" is also treated as built-in. For any other
        /// resource, the value becomes the Data Source with `PersistSecurityInfo` on.
        /// </summary>
        private string GetXmlaConnectionString(Func<string> connectionStringBuilder)
        {
            var settings = AzureAuthenticationSettingsHelper.LoadFromJSON(connectionStringBuilder.Invoke(), "");
            if (string.IsNullOrEmpty(settings?.Resource?.Resource) || string.Equals(settings.Resource.Resource, "POWER_BI", StringComparison.InvariantCultureIgnoreCase) || string.Equals(settings.Resource.Resource, "MS_FABRIC_POWER_BI", StringComparison.InvariantCultureIgnoreCase))
            {
                return null;
            }

            var connStringBuilder = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder
            {
                DataSource = settings.Resource.Resource,
                PersistSecurityInfo = true,
            };

            // With a service principal, client ID abc and tenant ID xyz give the user ID
            // "app:abc@xyz", and the client secret becomes the password. User authentication adds
            // no credentials.
            if (settings?.ServicePrincipalAuthenticationSettings != null && settings.AuthenticationType == AzureAuthenticationTypeEnum.AzureAuthenticationType.ServicePrincipal)
            {
                connStringBuilder.UserID = "app:" + settings.ServicePrincipalAuthenticationSettings.ClientId + "@" + settings.ServicePrincipalAuthenticationSettings.TenantId;
                connStringBuilder.Password = settings.ServicePrincipalAuthenticationSettings.ClientSecret;
            }

            return connStringBuilder.ToString();
        }
    }
}
