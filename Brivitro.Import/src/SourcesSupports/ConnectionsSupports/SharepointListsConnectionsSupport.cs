/*
 * Tests and holds connections to SharePoint lists that sign in through Azure authentication
 * settings kept as JSON. Every TryConnection variant ends in the private asynchronous overload.
 * That overload reuses a SharePointConnectionObject handed in by the caller, or builds a new one
 * from the JSON produced by the connection-string delegate. It then checks that the object's
 * authenticator can sign in. The synchronous variants run that overload on the thread pool and
 * wait for its result.
 */
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using Brivitro.Import.Helpers.AzureAuthentication;
using Brivitro.Import.Helpers.Sharepoint;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using System;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class SharepointListsConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            var connectionObject = connection as SharePointConnectionObject;
            // Only the Graph client of a SharePointConnectionObject is disposed; other objects and
            // null are ignored.
            connectionObject?.GraphServiceClient.Dispose();
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
                throw new ArgumentException("Connection parameters object cannot be null.");

            // Param1 and Password go through LoadFromJSON and the settings are written back with
            // SaveToJSON, so the stored string is the helper's own serialization, not Param1 as
            // given.
            var connectionString = AzureAuthenticationSettingsHelper.SaveToJSON(
                AzureAuthenticationSettingsHelper.LoadFromJSON(parameters.Param1, parameters.Password), false);
            return connectionString;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            return Task.Run(() => TryConnectionAsync(tryConnectionParameters.ConnectionStringBuilder,
                                                     tryConnectionParameters.Connection)).Result;
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            return await TryConnectionAsync(tryConnectionParameters.ConnectionStringBuilder,
                                                     tryConnectionParameters.Connection);
        }

        public ConnectionResult TryConnection(Func<string> connectionStringBuilder, object connection)
        {
            // Task.Run starts the async overload on the thread pool and Result blocks until it
            // finishes; that overload catches exceptions itself, so Result yields a
            // ConnectionResult for any failure it handles.
            return Task.Run(() => TryConnectionAsync(connectionStringBuilder, connection)).Result;
        }

        async Task<ConnectionResult> TryConnectionAsync(Func<string> connectionStringBuilder, object connection)
        {
            try
            {
                var connectionObject = connection as SharePointConnectionObject;
                // A connection object passed in is reused without calling the delegate. Only when
                // none is given is the delegate called, its JSON loaded with an empty second
                // argument, and a new object created with the SharePoint list scopes.
                if (connectionObject == null)
                {
                    AzureAuthenticationSettings azureAuthenticationSettings = AzureAuthenticationSettingsHelper.LoadFromJSON(connectionStringBuilder(), "");
                    connectionObject = new SharePointConnectionObject(azureAuthenticationSettings, SharepointListsConsts.Scopes);
                }
                if (!await connectionObject.AzureAuthenticator.TestConnectionAsync())
                {
                    // A failed sign-in is not an exception: the result carries no exception, a
                    // fixed message and true.
                    return new ConnectionResult((Exception)null, "Couldn't sign in!", true);
                }

                return new ConnectionResult(connection: connectionObject);
            }
            catch (AggregateException ex)
            {
                // Flatten merges nested AggregateExceptions into one before the message is taken.
                return new ConnectionResult(exception: ex, message: ex.Flatten().Message);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(exception: ex, message: ex.Message);
            }
        }
    }
}
