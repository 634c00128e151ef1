/*
 * Signs in to Microsoft Dataverse with interactive OAuth and checks that the signed-in user holds
 * the privileges import needs. GetConnectionString builds an OAuth connection string from the
 * environment URL and app id, with a local redirect URI. The static TryConnection reuses a
 * supplied ServiceClient or creates one, confirms it has an access token, and asks WhoAmI for the
 * user id. It then checks each required privilege. Every outcome, failures included, is mapped to
 * a ConnectionResult with a message for the user; TryConnectionAsync only wraps the synchronous
 * result.
 */
using Brivitro.Shared.Enums;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.PowerPlatform.Dataverse.Client;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.ServiceModel.Security;
using System.Threading.Tasks;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Microsoft.Identity.Client;
using Microsoft.Xrm.Sdk;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class DataverseConnectionsSupport : IConnectionsSupport
    {
        private const string REDIRECT_URL = "http://localhost";
        /// <summary>
        /// Privileges the user must hold; each is checked with its own request, and missing ones
        /// are reported in this order.
        /// </summary>
        private static readonly List<string> requiredPermissions = new List<string> {
            "prvReadQuery",
            "prvReadEntity"
        };

        public void CloseConnection(object connection)
        {
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }

            // Host supplies the environment URL and Param3 the application id.
            var builder = new DbConnectionStringBuilder
                {
                    { "Url", parameters.Host },
                    { "AuthType", "OAuth" },
                    { "AppId", parameters.Param3 },
                    { "RedirectUri", REDIRECT_URL },
                    { "LoginPrompt", "Auto" }
                };

            return builder?.ConnectionString;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            return TryConnection(tryConnectionParameters.ConnectionStringBuilder,
                tryConnectionParameters.Connection);
        }

        public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            // The work runs synchronously; the returned task is already completed.
            return Task.FromResult(TryConnection(tryConnectionParameters));
        }

        public static ConnectionResult TryConnection(Func<string> connectionStringBuilder, object connection)
        {
            ConnectionResult connectionResult;
            try
            {
                // A supplied connection is reused as is; a new ServiceClient is created only when
                // none is given.
                if (connection == null)
                {
                    connection = new ServiceClient(connectionStringBuilder());
                }

                var serviceClientConnection = connection as ServiceClient;
                // No access token means sign-in did not complete. The third argument is true here
                // and on the permission failure below, and false only for a cancelled sign-in.
                if (connection == null || string.IsNullOrEmpty(serviceClientConnection?.CurrentAccessToken))
                {
                    connectionResult = new ConnectionResult(null, "Couldn't sign in!", true);
                }
                else
                {
                    var response = TestConnection(serviceClientConnection);
                    // A reply that is not a WhoAmIResponse gives no user id, so the result is
                    // returned without any privilege check.
                    if (response == null)
                    {
                        connectionResult = new ConnectionResult(null, null, true);
                    }
                    else
                    {
                        var missingPermissions = GetMissingPermissions(serviceClientConnection, response.UserId);
                        if(missingPermissions.Any())
                        {
                            // Example: if both privileges are missing, the message names
                            // "prvReadQuery and prvReadEntity".
                            var message = $"You are signed in successfully, but at least {string.Join(" and ", missingPermissions)} " +
                                $"Dynamics 365/Dataverse roles are required for import";
                            connectionResult = new ConnectionResult(null, message, true);
                        }
                        else
                        {
                            // The client is returned as the connection only when the user holds
                            // every required privilege.
                            connectionResult = new ConnectionResult(null, null, connection);
                        }
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                // A NullReferenceException anywhere in the attempt is reported as a server that
                // could not be reached with the given details.
                connectionResult = new ConnectionResult(ex, "Cannot connect to server. Please verify the provided info.");
            }
            catch (MessageSecurityException ex)
            {
                connectionResult = new ConnectionResult(ex, "Sign in failed. The given username does not belong to this organization. Please check your organization name and try to sign in again.");
            }
            catch (Exception ex)
            {
                // The checks below look only at the innermost exception, so outer wrappers cannot
                // hide an ArgumentNullException or MsalException.
                while (ex.InnerException != null)
                    ex = ex.InnerException;
                // An ArgumentNullException for the parameter named "Authority" is reported as a
                // wrong or missing environment URL.
                if (ex is ArgumentNullException exception && exception.ParamName == "Authority")
                {
                    connectionResult = new ConnectionResult(ex, "Sign in failed. The organization environment url is wrong or the environment does not exist. Please check the url and try again.");
                }
                else if (ex is MsalException e)
                {
                    if(e.ErrorCode == "client_id_must_be_guid")
                    {
                        connectionResult = new ConnectionResult(ex, "Sign in failed. The App Id is wrong or the environment does not exist. Please check the App Id and try again.");
                    }
                    else if(e.ErrorCode == "authentication_canceled")
                    {
                        // A sign-in the user cancelled is reported with no exception and no
                        // message.
                        connectionResult = new ConnectionResult(null, null, false);
                    }
                    else
                    {
                        connectionResult = new ConnectionResult(ex, ex.Message);
                    }
                }
                else
                {
                    connectionResult = new ConnectionResult(ex, ex.Message);
                }
            }
            return connectionResult;
        }

        private static Microsoft.Crm.Sdk.Messages.WhoAmIResponse TestConnection(ServiceClient conn)
        {
            // WhoAmI is a round trip to the service, so it proves the token works and returns the
            // caller's user id.
            var response = conn.Execute(new WhoAmIRequest());
            return response as Microsoft.Crm.Sdk.Messages.WhoAmIResponse;
        }

        private static List<string> GetMissingPermissions(IOrganizationService service, Guid systemUserId)
        {
            var missingPermissions = new List<string>();
            foreach (var permission in requiredPermissions)
            {
                if(!HasPrivilege(service, systemUserId, permission))
                {
                    missingPermissions.Add(permission);
                }
            }
            return missingPermissions;
        }

        private static bool HasPrivilege(IOrganizationService service, Guid systemUserId, string privilegeName)
        {
            RetrieveUserPrivilegeByPrivilegeNameRequest userPrivilegeRequest = new RetrieveUserPrivilegeByPrivilegeNameRequest
            {
                PrivilegeName = privilegeName,
                UserId = systemUserId
            };
            RetrieveUserPrivilegeByPrivilegeNameResponse userPrivilegeResponse = (RetrieveUserPrivilegeByPrivilegeNameResponse)service.Execute(userPrivilegeRequest);
            // A privilege counts as held when at least one role grants it; an empty RolePrivileges
            // array means it is missing.
            return userPrivilegeResponse.RolePrivileges.Length > 0;
        }
    }
}
