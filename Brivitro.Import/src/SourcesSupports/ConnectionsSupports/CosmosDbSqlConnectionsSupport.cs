/*
 * Verifies Azure Cosmos DB SQL API credentials and builds connection strings for them.
 * GetConnectionString prefers a connection string typed by the user and otherwise builds one from
 * host and key. TryConnection and TryConnectionAsync turn the text from
 * tryConnectionParameters.ConnectionStringBuilder into a CosmosClient and read the account to
 * prove the endpoint and key work. When a database name is supplied, they also check it against
 * the list from CosmosDbSqlDatabasesSupport. Both return a ConnectionResult holding either the
 * exception and a message for the user, or the live client.
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.DatabasesSupports;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Tools.SqlCommands;
using System;
using System.Net;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class CosmosDbSqlConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection) { }
        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            // A null parameters object raises ArgumentException rather than ArgumentNullException.
            if (parameters == null)
                throw new ArgumentException("Connection parameters object cannot be null.");

            // A non-empty user connection string wins outright, so Host and Password are ignored
            // in that case.
            if (!string.IsNullOrEmpty(parameters.UserConnectionString))
                return parameters.UserConnectionString;

            return GetConnectionString(parameters.Host, parameters.Password);
        }

        private string GetConnectionString(string host, string password)
        {
            // Host and key are inserted exactly as given: host h and key k yield
            // "AccountEndpoint=h;AccountKey=k".
            return $"AccountEndpoint={host};AccountKey={password}";
        }


        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            Microsoft.Azure.Cosmos.CosmosClient client = null;
            try
            {
                client = CommandsWithTimeout.CosmosDB(tryConnectionParameters.ConnectionStringBuilder());
                // Blocking on .Result wraps any failure in an AggregateException, which is why the
                // catch looks at InnerException to find a CosmosException; the boolean itself is
                // unused, and reaching the next line is the proof of access.
                var result = Task.Run(() => ReadAccountAsync(client)).Result;

                if (!string.IsNullOrEmpty(tryConnectionParameters.DatabaseName))
                {
                    var cosmosDbSqlDatabasesSupport = new CosmosDbSqlDatabasesSupport();
                    var databasesResult = cosmosDbSqlDatabasesSupport.GetDatabases(tryConnectionParameters);
                    // The check fails when the lookup returns null, when its Databases list is
                    // null, or when the name is not in it; comparing to true folds the null case
                    // into failure.
                    if ((databasesResult == null || databasesResult.Databases?.Contains(tryConnectionParameters.DatabaseName) != true))
                    {
                        return new ConnectionResult(new Exception(), "Could not find given database name.");
                    }
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                // Only a 401 Unauthorized from Cosmos gets the credentials message; any other
                // failure keeps the exception's own message.
                if (ex.InnerException is Microsoft.Azure.Cosmos.CosmosException e)
                {
                    if (e.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        message = "Could not authorize access with the given credentials.\r\nPlease make sure that URI and Primary Key are correct.";
                    }
                }

                return new ConnectionResult(ex, message);
            }
            // On success the result carries no exception or message, and the client itself is
            // handed back as the connection.
            return new ConnectionResult(null, null, client);
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            Microsoft.Azure.Cosmos.CosmosClient client = null;
            try
            {
                client = CommandsWithTimeout.CosmosDB(tryConnectionParameters.ConnectionStringBuilder());
                // Same steps as TryConnection, awaited instead of blocked on.
                await ReadAccountAsync(client);

                if (!string.IsNullOrEmpty(tryConnectionParameters.DatabaseName))
                {
                    var cosmosDbSqlDatabasesSupport = new CosmosDbSqlDatabasesSupport();
                    var databasesResult = await cosmosDbSqlDatabasesSupport.GetDatabasesAsync(tryConnectionParameters);
                    if ((databasesResult == null || databasesResult.Databases?.Contains(tryConnectionParameters.DatabaseName) != true))
                    {
                        return new ConnectionResult(new Exception(), "Could not find given database name.");
                    }
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                if (ex.InnerException is Microsoft.Azure.Cosmos.CosmosException e)
                {
                    if (e.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        message = "Could not authorize access with the given credentials.\r\nPlease make sure that URI and Primary Key are correct.";
                    }
                }

                return new ConnectionResult(ex, message);
            }
            return new ConnectionResult(null, null, client);
        }

        private async Task<bool> ReadAccountAsync(Microsoft.Azure.Cosmos.CosmosClient client)
        {
            // ReadAccountAsync makes a request to the account endpoint, so a wrong URI or key
            // shows up here as an exception rather than as a false return.
            var result = await client.ReadAccountAsync();

            return result != null;
        }
    }
}
