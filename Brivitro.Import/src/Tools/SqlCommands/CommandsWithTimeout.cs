using AdoNetCore.AseClient;
using Amazon.Athena;
using Brivitro.ApacheAtlasCatalog;
using Brivitro.CoalesceConnector;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.Model.Neo4j;
using Brivitro.Import.Models.Athena;
using Brivitro.Import.Models.AzureDataFactory;
using Brivitro.TableauConnector;
using Cassandra;
using Google.Cloud.BigQuery.V2;
using Microsoft.Azure.Cosmos;
using Microsoft.Azure.Databricks.Client;
using Microsoft.Azure.Management.DataFactory;
using Microsoft.Data.SqlClient;
using Microsoft.Graph;
using MongoDB.Driver;
using Microsoft.PowerPlatform.Dataverse.Client;
using Microsoft.Rest;
using MySqlConnector;
using NetSuite.SuiteAnalyticsConnect;
using Npgsql;
using Oracle.ManagedDataAccess.Client;
using Snowflake.Data.Client;
using System;
using System.Data.Odbc;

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
        /// <summary>
        /// The client a MongoDB connection support opened; null when the connection is of another
        /// kind.
        /// </summary>
        public static MongoClient MongoDb(object connection)
        {
            return connection as MongoClient;
        }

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

        public static CoalesceObjectsClient Coalesce(object connection)
        {
            return connection as CoalesceObjectsClient;
        }

        public static Brivitro.AmazonQuickSightConnector.QuickSightClientWrapper AmazonQuickSight(object connection)
        {
            return connection as Brivitro.AmazonQuickSightConnector.QuickSightClientWrapper;
        }

        public static Brivitro.QlikSenseConnector.IQlikSenseClient QlikSenseCloud(object connection)
        {
            return connection as Brivitro.QlikSenseConnector.QlikSenseCloudClient;
        }

        public static Brivitro.QlikSenseConnector.IQlikSenseClient QlikSenseOnPrem(object connection)
        {
            return connection as Brivitro.QlikSenseConnector.QlikSenseClient;
        }

        public static Brivitro.RedashConnector.RedashClient Redash(object connection)
        {
            return connection as Brivitro.RedashConnector.RedashClient;
        }

        public static Microsoft.PowerBI.Api.PowerBIClient PowerBiService(object connection)
        {
            return (connection as PowerBiConnectionObject)?.PowerBIClient;
        }

        /// <summary>
        /// A workspace-level XMLA connection of a Power BI connection, opened with the timeout.
        /// </summary>
        public static Microsoft.AnalysisServices.AdomdClient.AdomdConnection AdomdService(object connection, string workspaceName)
        {
            return (connection as PowerBiConnectionObject)?.GetAdomdClient(workspaceName, Timeout);
        }

        /// <summary>
        /// A dataset-level XMLA connection of a Power BI connection, opened with the timeout.
        /// </summary>
        public static Microsoft.AnalysisServices.AdomdClient.AdomdConnection AdomdService(object connection, string workspaceName, string datasetName)
        {
            return (connection as PowerBiConnectionObject)?.GetAdomdClient(workspaceName, datasetName, Timeout);
        }

        public static Microsoft.AnalysisServices.Server SSAS(object connection)
        {
            return connection as Microsoft.AnalysisServices.Server;
        }

        public static Brivitro.SSRSConnector.WcfApiClient SSRS(object connection)
        {
            return connection as Brivitro.SSRSConnector.WcfApiClient;
        }

        public static Brivitro.SapBusinessObjectsConnector.SapBusinessObjectsClient SapBusinessObjects(object connection)
        {
            return connection as Brivitro.SapBusinessObjectsConnector.SapBusinessObjectsClient;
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
    

        /// <summary>
        /// The warehouse speaks the PostgreSQL protocol, so its commands are Npgsql commands.
        /// </summary>
        public static NpgsqlCommand Redshift(string query, object connection)
        {
            return new NpgsqlCommand(query, connection as NpgsqlConnection) { CommandTimeout = Timeout };
        }

        public static AseCommand SapAse(string query, object connection)
        {
            return new AseCommand { CommandText = query, Connection = connection as AseConnection, CommandTimeout = Timeout };
        }

        public static OdbcCommand Odbc(string query, object connection)
        {
            return new OdbcCommand(query, connection as OdbcConnection) { CommandTimeout = Timeout };
        }

        public static OpenAccessCommand NetSuiteCommand(string query, object connection)
        {
            return new OpenAccessCommand { CommandText = query, Connection = connection as OpenAccessConnection, CommandTimeout = Timeout };
        }

        public static DatabricksClient Databricks(object connection)
        {
            return connection as DatabricksClient;
        }

        public static ServiceClient Dataverse(object connection)
        {
            return connection as ServiceClient;
        }

        public static AtlasClient ApacheAtlas(object connection)
        {
            return connection as AtlasClient;
        }

        public static PurviewConnectionObject Purview(object connection)
        {
            return connection as PurviewConnectionObject;
        }

        public static AzureSynapsePipelinesConnectionObject AzureSynapsePipelines(object connection)
        {
            return connection as AzureSynapsePipelinesConnectionObject;
        }

        /// <summary>
        /// A management client for the subscription of the connection, signed in with a fresh token
        /// of its authenticator; null when the connection is of another kind.
        /// </summary>
        public static DataFactoryManagementClient AzureDataFactory(object connection)
        {
            if (connection is not AzureDataFactoryAzureAuthWrapper wrapper || wrapper.AzureAuthenticator == null)
            {
                return null;
            }

            return new DataFactoryManagementClient(new TokenCredentials(wrapper.AzureAuthenticator.GetToken()))
            {
                SubscriptionId = wrapper.SubscriptionId
            };
        }

        /// <summary>
        /// The current bearer token of a Power BI connection, renewed when it is close to expiry;
        /// null when the connection is of another kind.
        /// </summary>
        public static string AzureToken(object connection)
        {
            if (connection is not PowerBiConnectionObject powerBiConnection || powerBiConnection.AzureAuthenticator == null)
            {
                return null;
            }

            if (powerBiConnection.AzureAuthenticator.IsTokenCloseToExpire || string.IsNullOrEmpty(powerBiConnection.Token))
            {
                powerBiConnection.Token = powerBiConnection.AzureAuthenticator.GetToken();
            }

            return powerBiConnection.Token;
        }
    }
}
