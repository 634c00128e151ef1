/*
 * Lists the database ids in an Azure Cosmos DB account through the SQL API client. The async
 * method gets a CosmosClient from CommandsWithTimeout.CosmosDB using the caller's connection
 * string. It then pages through the database query feed, adding each id in the order returned. The
 * blocking method runs it on the thread pool and waits. Errors become a ListDatabasesResult
 * holding the exception and a message.
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Tools.SqlCommands;
using Microsoft.Azure.Cosmos;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.DatabasesSupports
{
    public class CosmosDbSqlDatabasesSupport : IDatabasesSupport
    {
        public ListDatabasesResult GetDatabases(TryConnectionParameters tryConnectionParameters)
        {
            return Task.Run(() => GetDatabasesAsync(tryConnectionParameters)).Result;
        }

        public async Task<ListDatabasesResult> GetDatabasesAsync(TryConnectionParameters tryConnectionParameters)
        {
            try
            {
                List<string> databases = new List<string>();
                CosmosClient cosmosClient = CommandsWithTimeout.CosmosDB(tryConnectionParameters.ConnectionStringBuilder());

                using (FeedIterator<DatabaseProperties> iterator = cosmosClient.GetDatabaseQueryIterator<DatabaseProperties>())
                {
                    // Each ReadNextAsync returns one page, and looping until HasMoreResults is
                    // false collects all of them; an account with no databases yields an empty
                    // list.
                    while (iterator.HasMoreResults)
                    {
                        foreach (DatabaseProperties item in await iterator.ReadNextAsync(tryConnectionParameters.CancellationToken))
                        {
                            databases.Add(item.Id);
                        }
                    }
                }

                return new ListDatabasesResult(databases);
            }
            catch (Exception e)
            {
                // Prefers the inner exception's message when there is one. If that inner exception
                // is a CosmosException with status Unauthorized, a hint about the URI and primary
                // key replaces it.
                string error = e.InnerException?.Message ?? e.Message;

                if (e.InnerException is CosmosException ce && ce.StatusCode == HttpStatusCode.Unauthorized)
                    error = "Could not authorize access with the given credentials.\r\nPlease make sure that URI and Primary Key are correct.";

                return new ListDatabasesResult(e, error);
            }
        }
    }
}
