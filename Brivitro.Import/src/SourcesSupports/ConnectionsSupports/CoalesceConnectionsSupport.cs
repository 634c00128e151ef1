/*
 * Tests a Coalesce connection by asking the API for the nodes of the configured workspace.
 * GetConnectionString packs the identifier name, host and password into a key-value string.
 * TryConnection blocks on TryConnectionAsync, which checks the required fields, gets a client from
 * CommandsWithTimeout and treats a non-null data payload as success.
 */
using Brivitro.CoalesceConnector;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Tools.SqlCommands;
using System;
using System.Data.Common;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class CoalesceConnectionsSupport : IConnectionsSupport
    {
        /// <summary>
        /// Does nothing; the client returned by a successful test is not disposed here.
        /// </summary>
        public void CloseConnection(object connection)
        {
        }

        public string GetConnectionString(Models.ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }

            var stringBuilder = new DbConnectionStringBuilder
            {
                ["warehouse"] = parameters.IdentifierName,
                ["host"] = parameters.Host,
                ["server"] = parameters.Password
            };

            return stringBuilder.ToString();
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            // The async test runs on a pool thread while the caller blocks, so it does not resume
            // on the caller's synchronization context.
            return Task.Run(async () => await TryConnectionAsync(tryConnectionParameters)).GetAwaiter().GetResult();
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            try
            {
                // A blank or whitespace Warehouse or Host fails at once without a request;
                // Password may be empty.
                if(string.IsNullOrWhiteSpace(tryConnectionParameters.Warehouse) 
                    || string.IsNullOrWhiteSpace(tryConnectionParameters.Host))
                {
                    return new ConnectionResult(null, "Not all fields were completed correctly.", true);
                }
                var client = CommandsWithTimeout.Coalesce(tryConnectionParameters.Host, tryConnectionParameters.Password);
                // The warehouse value becomes the workspace path segment; for example, 7 gives
                // workspaces/7/nodes?detail=false.
                var nodesResult = await client.FetchDataAsync<NodeResponse>($"workspaces/{tryConnectionParameters.Warehouse}/nodes?detail=false");
                // A null response or null Data is reported as a credentials or server problem,
                // while exceptions from the request go to the catch instead.
                if (nodesResult?.Data is not null)
                    return new ConnectionResult(connection: client);

                return new ConnectionResult(null, "Couldn't connect to the server with the provided credentials" + Environment.NewLine + Environment.NewLine + "Please check if the server is up and the credentials are correct.", true);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
        }

    }
}
