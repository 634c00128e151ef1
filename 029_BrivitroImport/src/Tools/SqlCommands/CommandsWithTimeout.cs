using Amazon.Athena;
using Brivitro.CoalesceConnector;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.Model.Neo4j;
using Brivitro.Import.Models.Athena;
using Brivitro.TableauConnector;
using Cassandra;
using Google.Cloud.BigQuery.V2;
using Microsoft.Azure.Cosmos;
using Microsoft.Data.SqlClient;
using Microsoft.Graph;
using MongoDB.Driver;
using MySqlConnector;
using Npgsql;
using Oracle.ManagedDataAccess.Client;
using Snowflake.Data.Client;
using System;

namespace Brivitro.Import.Tools.SqlCommands
{
    /// <summary>
    /// Builds the commands and clients that read a source, all with the same timeout, and turns the
    /// untyped connection object a connection support returned back into its client. A conversion
    /// gives null when the object is of another kind.
    /// </summary>
    public static class CommandsWithTimeout
    {
        /// <summary>
        /// Timeout of source commands in seconds; 0 means no limit. It is static, so a change
        /// affects every command created afterwards.
        /// </summary>
        public static int Timeout { get; set; } = 420;

        /// <summary>
        /// Turns the timeout off for the commands created afterwards.
        /// </summary>
        public static void SetNotToUseTimeout()
        {
            Timeout = 0;
        }

        public static SqlCommand SqlServer(string query, object connection)
        {
            return new SqlCommand(query, connection as SqlConnection) { CommandTimeout = Timeout };
        }

        public static NpgsqlCommand PostgreSql(string query, object connection)
        {
            return new NpgsqlCommand(query, connection as NpgsqlConnection) { CommandTimeout = Timeout };
        }

        public static MySqlCommand MySQL(string query, object connection)
        {
            return new MySqlCommand(query, connection as MySqlConnection) { CommandTimeout = Timeout };
        }

        public static OracleCommand Oracle(string query, object connection)
        {
            return new OracleCommand(query, connection as OracleConnection) { CommandTimeout = Timeout };
        }

        public static SnowflakeDbCommand Snowflake(string query, object connection)
        {
            return new SnowflakeDbCommand(connection as SnowflakeDbConnection) { CommandText = query, CommandTimeout = Timeout };
        }

        /// <summary>
        /// A client for the Cosmos DB account of the connection string; requests time out after
        /// Timeout seconds unless the timeout is off.
        /// </summary>
        public static CosmosClient CosmosDB(string connectionString)
        {
            var options = new CosmosClientOptions();
            if (Timeout > 0)
            {
                options.RequestTimeout = TimeSpan.FromSeconds(Timeout);
            }
            return new CosmosClient(connectionString, options);
        }

        /// <summary>
        /// A client for the MongoDB deployment of the connection string; socket reads time out after
        /// Timeout seconds unless the timeout is off.
        /// </summary>
        public static MongoClient MongoDb(string connectionString)
        {
            var settings = MongoClientSettings.FromConnectionString(connectionString);
            if (Timeout > 0)
            {
                settings.SocketTimeout = TimeSpan.FromSeconds(Timeout);
            }
            return new MongoClient(settings);
        }

        public static CoalesceObjectsClient Coalesce(string baseUrl, string token)
        {
            return new CoalesceObjectsClient(baseUrl, token, Timeout);
        }

        public static ISession Cassandra(object connection)
        {
            return connection as ISession;
        }

        public static AthenaConnectionWrapper Athena(object connection)
        {
            return connection as AthenaConnectionWrapper;
        }

        public static Neo4jSession Neo4j(object connection)
        {
            return connection as Neo4jSession;
        }

        public static BigQueryClient GoogleBigQuery(object connection)
        {
            return connection as BigQueryClient;
        }

        public static TableauConnection Tableau(object connection)
        {
            return connection as TableauConnection;
        }

        public static GraphServiceClient GraphServiceClient(object connection)
        {
            return (connection as SharePointConnectionObject)?.GraphServiceClient;
        }
    }
}
