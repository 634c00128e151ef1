/*
 * Tests an Azure Synapse pipelines connection by pointing a connection object at the configured
 * endpoint and listing the subscriptions visible to its ARM client. GetConnectionString stores
 * only the host, and TryConnection reads that key back as the development endpoint URL. The async
 * method just wraps the synchronous test.
 */
using System;
using Azure.Core;
using Azure.Identity;
using Azure.ResourceManager.Resources;
using Brivitro.Import.Models;
using System.Linq;
using Brivitro.Import.SourcesSupports.Interfaces;
using System.Data.Common;
using Brivitro.Import.ConnectionHelpers;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class AzureSynapsePipelinesConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection) { }

        public string GetConnectionString(Models.ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }

            var stringBuilder = new DbConnectionStringBuilder
            {
                { "host", parameters.Host },
            };

            return stringBuilder?.ConnectionString;
        }


        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            try
            {
                // Get builder from parameters
                var stringBuilder = new DbConnectionStringBuilder
                {
                    ConnectionString = tryConnectionParameters.ConnectionStringBuilder()
                };
                // Prepare connection
                tryConnectionParameters.Connection ??= new AzureSynapsePipelinesConnectionObject();
                // An existing Connection on the parameters is reused, and a new one is stored back
                // on them. If Connection holds another type, the cast yields null and the member
                // accesses below throw into the catch.
                var connection = tryConnectionParameters.Connection as AzureSynapsePipelinesConnectionObject;
                if (stringBuilder.ContainsKey("host"))
                    connection.DevelopmentEndpointUrl = stringBuilder["host"].ToString();
                // Test connection
                var subscriptions = connection.ArmClient.GetSubscriptions();
                // Count forces the pageable result to be enumerated, which makes the service
                // calls. An authentication failure therefore surfaces here as an exception and
                // becomes a failed result.
                int numberOfSubscriptions = subscriptions.Count();
                return new ConnectionResult(connection: connection);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
        }

        public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            // Runs the whole test synchronously on the caller's thread and returns an already
            // completed task.
            return Task.FromResult(TryConnection(tryConnectionParameters));
        }
    }
}
