/*
 * Connects to Amazon Athena with an access key, secret key and region packed into a key/value
 * connection string. The work group, data catalog and database can also be carried in that string.
 * GetConnectionString produces the string, and both TryConnection variants parse it, build an
 * AmazonAthenaClient wrapped in an AthenaConnectionWrapper, and then prove the connection works
 * before returning it. The check has two parts. When database, work group and catalog are all
 * known, it runs a one-row query against information_schema.views and waits for it to finish. In
 * every case it then lists engine versions. Any exception from building or testing the client is
 * returned as a failed ConnectionResult.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Amazon;
using Amazon.Athena;
using Amazon.Athena.Model;
using System.Data.Common;
using Brivitro.Import.Models;
using Brivitro.Import.Helpers.Athena;
using Brivitro.Import.Tools.SqlCommands;
using System.Threading;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class AthenaConnectionsSupport : Interfaces.IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            // Athena connection doesn't need to be closed explicitly
        }


        /// <summary>
        /// Param1 carries the work group and Param2 the data catalog, while Host carries the region
        /// name, for example "us-east-1".
        /// </summary>
        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
                throw new ArgumentException("Connection parameters object cannot be null.");

            string workGroup = parameters.Param1;
            string dataCatalog = parameters.Param2;

            var builder = new DbConnectionStringBuilder()
            {
                { "accesstoken", parameters.Login},
                { "secrettoken", parameters.Password},
                { "awsregion", parameters.Host },
                { "database" , parameters.Database},
                { "workgroup" , workGroup},
                { "datacatalog" , dataCatalog},
            };
            return builder.ConnectionString;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            var connString = tryConnectionParameters.ConnectionStringBuilder();
            var builder = new DbConnectionStringBuilder() { ConnectionString = connString };

            try
            {
                AmazonAthenaConfig amazonAthenaConfig = new AmazonAthenaConfig
                {
                    RegionEndpoint = RegionEndpoint.GetBySystemName(builder["awsregion"].ToString())
                };
                AmazonAthenaClient athenaClient = new AmazonAthenaClient(builder["accesstoken"].ToString(), builder["secrettoken"].ToString(),
                    amazonAthenaConfig);
                var connection = new Models.Athena.AthenaConnectionWrapper
                {
                    Client = athenaClient
                };

                // Catalog, database and work group are optional in the string, so each is copied
                // only when its key is present, leaving the wrapper property null otherwise.
                if (builder.ContainsKey("datacatalog"))
                {
                    connection.DataCatalog = builder["datacatalog"].ToString();
                }

                if (builder.ContainsKey("database"))
                {
                    connection.Database = builder["database"].ToString();
                }

                if (builder.ContainsKey("workgroup"))
                {
                    connection.WorkGroup = builder["workgroup"].ToString();
                }

                // A failed check throws, which the catch below turns into a failed result; the
                // wrapper is returned only after the check passes.
                TestConnection(connection);
                return new ConnectionResult(null, null, connection);
            }
            catch (Exception e)
            {
                return new ConnectionResult(e, e.Message);
            }

        }

        /// <summary>
        /// Throws on failure rather than returning a flag, so callers must catch.
        /// </summary>
        protected void TestConnection(Models.Athena.AthenaConnectionWrapper connection)
        {
            var client = CommandsWithTimeout.Athena(connection)?.Client;

            // Single quotes in the database name are doubled so it stays inside the SQL string
            // literal, for example O'Neil becomes 'O''Neil'.
            string query = $"select v.table_name from information_schema.views v where table_schema = '{connection.Database?.Replace("'", "''")}' limit 1";

            // The query needs all three settings, so with any of them missing only the
            // engine-version call below checks credentials and region.
            if (connection.Database != null && connection.WorkGroup != null && connection.DataCatalog != null)
            {
                string queryExecutionId = AthenaQueriesHelper.SubmitAthenaQuery(client, connection.Database, connection.WorkGroup, connection.DataCatalog, query);

                // Results can only be read after the execution finishes, so the wait must come
                // before GetQueryResults.
                AthenaQueriesHelper.WaitForQueryToComplete(client, queryExecutionId);

                GetQueryResultsRequest getQueryResultsRequest = new GetQueryResultsRequest()
                {
                    QueryExecutionId = queryExecutionId
                };

                // The async call runs on the thread pool and .Result blocks until it ends; a
                // failure surfaces as an AggregateException, whose message is what TryConnection
                // reports.
                _ = Task.Run(() => client.GetQueryResultsAsync(getQueryResultsRequest)).Result;
            }

            var rq = new ListEngineVersionsRequest();
            // Runs on every test, making it the minimal proof that the credentials and region are
            // accepted.
            _ = Task.Run(() => client.ListEngineVersionsAsync(rq)).Result;

        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            var connString = tryConnectionParameters.ConnectionStringBuilder();
            var builder = new DbConnectionStringBuilder() { ConnectionString = connString };

            try
            {
                AmazonAthenaConfig amazonAthenaConfig = new AmazonAthenaConfig
                {
                    RegionEndpoint = RegionEndpoint.GetBySystemName(builder["awsregion"].ToString())
                };
                AmazonAthenaClient athenaClient = new AmazonAthenaClient(builder["accesstoken"].ToString(), builder["secrettoken"].ToString(),
                    amazonAthenaConfig);
                var connectionObject = new Models.Athena.AthenaConnectionWrapper
                {
                    Client = athenaClient
                };

                if (builder.ContainsKey("datacatalog"))
                {
                    connectionObject.DataCatalog = builder["datacatalog"].ToString();
                }

                if (builder.ContainsKey("database"))
                {
                    connectionObject.Database = builder["database"].ToString();
                }

                if (builder.ContainsKey("workgroup"))
                {
                    connectionObject.WorkGroup = builder["workgroup"].ToString();
                }

                // The caller's cancellation token flows through to every Athena request, and a
                // cancellation exception is returned as a failed result like any other error.
                await TestConnectionAsync(connectionObject, tryConnectionParameters.CancellationToken);
                return new ConnectionResult(null, null, connectionObject);
            }
            catch (Exception e)
            {
                return new ConnectionResult(e, e.Message);
            }
        }

        /// <summary>
        /// Mirrors TestConnection step for step, but awaits each call and honours the cancellation
        /// token instead of blocking.
        /// </summary>
        protected async Task TestConnectionAsync(Models.Athena.AthenaConnectionWrapper connection, CancellationToken cancellationToken)
        {
            var client = CommandsWithTimeout.Athena(connection)?.Client;

            string query = $"select v.table_name from information_schema.views v where table_schema = '{connection.Database?.Replace("'", "''")}' limit 1";

            if (connection.Database != null && connection.WorkGroup != null && connection.DataCatalog != null)
            {
                string queryExecutionId = await AthenaQueriesHelper.SubmitAthenaQueryAsync(client, connection.Database, connection.WorkGroup, connection.DataCatalog, query, cancellationToken);

                await AthenaQueriesHelper.WaitForQueryToCompleteAsync(client, queryExecutionId, cancellationToken);

                GetQueryResultsRequest getQueryResultsRequest = new GetQueryResultsRequest()
                {
                    QueryExecutionId = queryExecutionId
                };

                await client.GetQueryResultsAsync(getQueryResultsRequest, cancellationToken);
            }

            var rq = new ListEngineVersionsRequest();
            await client.ListEngineVersionsAsync(rq, cancellationToken);
        }
    }
}
