/*
 * Builds and tests BigQuery connection settings. GetConnectionString packs a credential-file path,
 * a project id and a comma-separated dataset list into a key=value string. Both TryConnection
 * variants parse that string back, load the credential and create a client. When all three values
 * are present, they also run one small INFORMATION_SCHEMA query per dataset to prove access. Any
 * exception along the way becomes a failed ConnectionResult carrying its message, while success
 * hands the live client back inside the result.
 */
using Google.Apis.Auth.OAuth2;
using Google.Cloud.BigQuery.V2;
using Brivitro.Import.Models;
using System;
using System.Data.Common;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System.Threading;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class GoogleBigQueryConnectionsSupport : Interfaces.IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            var conn = CommandsWithTimeout.GoogleBigQuery(connection);
            conn?.Dispose();
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null) throw new ArgumentException("Connection parameters object cannot be null.");
            // Login holds the credential-file path; double quotes are stripped, so a pasted value
            // such as "keys/sa.json" with its quotes becomes a plain path.
            var builder = new DbConnectionStringBuilder
            {
                { "path", (parameters.Login).Replace("\"", string.Empty) },
                { "projectid", parameters.Host },
                { "datasets" , parameters.Database }
            };
            return builder?.ConnectionString;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            BigQueryClient connection;
            try
            {
                // The keys read here are the ones GetConnectionString writes, and
                // DbConnectionStringBuilder matches them case-insensitively.
                var connDetails = new DbConnectionStringBuilder { ConnectionString = tryConnectionParameters.ConnectionStringBuilder() };
                string path = string.Empty;
                if (connDetails.TryGetValue("path", out object p))
                    path = p?.ToString();

                // The credential is loaded before the key checks below, so an absent path key
                // leaves an empty path for FromFile, and any exception from loading the file lands
                // in the catch.
                GoogleCredential credential = GoogleCredential.FromFile(path);
                // The client is bound to the Host project, while the test queries take their
                // project from the projectid key, so the two values come from different
                // parameters.
                connection = BigQueryClient.Create(tryConnectionParameters.Host, credential);

                // The per-dataset check runs only when all three keys exist and are non-empty;
                // otherwise creating the client alone counts as success.
                if (connDetails.ContainsKey("datasets") && connDetails.ContainsKey("projectid") && connDetails.ContainsKey("path")
                    && !string.IsNullOrEmpty(connDetails["path"]?.ToString()) && !string.IsNullOrEmpty(connDetails["projectid"]?.ToString()) && !string.IsNullOrEmpty(connDetails["datasets"]?.ToString()))
                {
                    string projectIdForDatasets = connDetails["projectid"]?.ToString();
                    string datasetString = connDetails["datasets"]?.ToString();
                    // Datasets are comma-separated and each is trimmed, so "sales, hr" with
                    // project proj yields two queries, against `proj`.`sales` and `proj`.`hr`.
                    var datasetsListString = datasetString.Split(',');
                    foreach (var dataset in datasetsListString)
                    {
                        string queryString = $"SELECT 'brivitro test query' FROM {QuoteIdentifier(projectIdForDatasets)}.{QuoteIdentifier(dataset.Trim())}.INFORMATION_SCHEMA.TABLES LIMIT 1";
                        // CommandsWithTimeout.Timeout is used as whole seconds here; a value of 30
                        // gives each query a 30-second wait for its results.
                        var options = new GetQueryResultsOptions() { Timeout = (TimeSpan?)new TimeSpan(0, 0, CommandsWithTimeout.Timeout) };
                        // The result is discarded: only an exception matters, and the first
                        // failing dataset ends the loop and is reported through the catch.
                        connection.ExecuteQuery(queryString, null, null, options);
                    }
                }
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
            return new ConnectionResult(connection: connection);
        }

        public async System.Threading.Tasks.Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            BigQueryClient client;
            try
            {
                var connDetails = new DbConnectionStringBuilder { ConnectionString = tryConnectionParameters.ConnectionStringBuilder() };
                string path = string.Empty;
                if (connDetails.TryGetValue("path", out object p))
                    path = p?.ToString();

                GoogleCredential credential = GoogleCredential.FromFile(path);
                client = await BigQueryClient.CreateAsync(tryConnectionParameters.Host, credential);

                if (connDetails.ContainsKey("datasets") && connDetails.ContainsKey("projectid") && connDetails.ContainsKey("path")
                    && !string.IsNullOrEmpty(connDetails["path"]?.ToString()) && !string.IsNullOrEmpty(connDetails["projectid"]?.ToString()) && !string.IsNullOrEmpty(connDetails["datasets"]?.ToString()))
                {
                    string projectIdForDatasets = connDetails["projectid"]?.ToString();
                    string datasetString = connDetails["datasets"]?.ToString();
                    var datasetsListString = datasetString.Split(',');
                    foreach (var dataset in datasetsListString)
                    {
                        string queryString = $"SELECT 'brivitro test query' FROM {QuoteIdentifier(projectIdForDatasets)}.{QuoteIdentifier(dataset.Trim())}.INFORMATION_SCHEMA.TABLES LIMIT 1";
                        var options = new GetQueryResultsOptions() { Timeout = (TimeSpan?)new TimeSpan(0, 0, CommandsWithTimeout.Timeout) };
                        // Same check as the synchronous path, but the caller's cancellation token
                        // can also abort each query.
                        await client.ExecuteQueryAsync(queryString, null, null, options, tryConnectionParameters.CancellationToken);
                    }
                }
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
            return new ConnectionResult(connection: client);
        }

        private static string QuoteIdentifier(string identifier)
        {
            // Backslashes are doubled before backticks are escaped, so the backslash added for a
            // backtick is not doubled again: my`ds becomes `my\`ds`, a\b becomes `a\\b`, and null
            // becomes an empty quoted name.
            return "`" + (identifier ?? string.Empty).Replace("\\", "\\\\").Replace("`", "\\`") + "`";
        }
    }
}
