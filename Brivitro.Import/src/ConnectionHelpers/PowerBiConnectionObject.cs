/*
 * Opens and caches authenticated connections to the Power BI service: a REST client through
 * PowerBIClient, and ADOMD connections over an XMLA endpoint at either workspace or dataset scope.
 * Tokens come from the AzureAuthenticator and are held in Token and tokenCredentials. A new token
 * is fetched only when none is held yet or the authenticator reports it close to expiry, and that
 * token is passed as the Password in ADOMD connection strings. BuildDataSource turns the
 * configured endpoint into a Data Source for a workspace, and dataset connections that fail with a
 * listed non-critical message yield null instead of throwing.
 */
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using Microsoft.AnalysisServices.AdomdClient;
using Microsoft.PowerBI.Api;
using Microsoft.Rest;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Brivitro.Import.ConnectionHelpers
{
    public class PowerBiConnectionObject
    {
        public string Token { get; set; }
        public AzureAuthenticator AzureAuthenticator { get; set; }
        /// <summary>
        /// Keyed by workspace and dataset name ("workspace/dataset"), so datasets of the same name
        /// in different workspaces get their own connections.
        /// </summary>
        public readonly Dictionary<string, AdomdConnection> datasetConnections = new Dictionary<string, AdomdConnection>();
        /// <summary>
        /// Keyed by workspace name only; an entry that is no longer open is replaced by a fresh
        /// connection on the next GetAdomdClient call rather than reopened.
        /// </summary>
        public readonly Dictionary<string, AdomdConnection> workspaceConnections = new Dictionary<string, AdomdConnection>();

        private string xmlaEndpoint;
        private TokenCredentials tokenCredentials;

        public PowerBiConnectionObject(AzureAuthenticator azureAuthenticator, string xmlaEndpoint = null)
        {
            AzureAuthenticator = azureAuthenticator;
            // The endpoint is held as a connection-string fragment ("Data Source=…"), not a bare
            // URL; ExtractDataSource parses the URL back out of it.
            this.xmlaEndpoint = xmlaEndpoint ?? "Data Source=powerbi://api.powerbi.com/v1.0/myorg";
        }

        /// <summary>
        /// False when there is no authenticator as well as when its token is near expiry; the other
        /// members read AzureAuthenticator directly, so they need it non-null.
        /// </summary>
        public bool IsAzureAuthenticatorValid => AzureAuthenticator != null && !AzureAuthenticator.IsTokenCloseToExpire;
        
        private string ExtractDataSource(string connectionString)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
                return string.Empty;

            var dbConnectionStringBuilder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            // Returns an empty string for blank input or when no Data Source key exists; a
            // malformed connection string makes the builder throw.
            return dbConnectionStringBuilder.TryGetValue("Data Source", out var dataSource) ? dataSource.ToString() : string.Empty;
        }

        private bool EndpointContainsWorkspace(string endpoint)
        {
            return endpoint.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length >= 5;
        }

        private string BuildDataSource(string workspaceName)
        {
            var pureEndpoint = ExtractDataSource(xmlaEndpoint).TrimEnd('/');

            if (EndpointContainsWorkspace(pureEndpoint))
            {
                return $"Data Source={pureEndpoint}";
            }

            return $"Data Source={pureEndpoint}/{workspaceName}";
        }

        public PowerBIClient PowerBIClient
        {
            get
            {
                // A new PowerBIClient is returned on every read, but all of them share the cached
                // tokenCredentials until the token nears expiry.
                if (AzureAuthenticator.IsTokenCloseToExpire || tokenCredentials == null)
                {
                    Token = AzureAuthenticator.GetToken();
                    tokenCredentials = new TokenCredentials(Token, "Bearer");
                }

                return new PowerBIClient(tokenCredentials);
            }
            private set
            {
                throw new NotSupportedException("Setter not supported for PowerBiClient property");
            }
        }

        /// <summary>
        /// Checks if the exception is a known non-critical error that can be ignored.
        /// </summary>
        /// <param name="ex">The exception to check.</param>
        public static bool IsNonCriticalAdomdError(Exception ex)
        {
            // Case-insensitive substring search of the exception's own message; inner exception
            // messages are not checked.
            return nonCriticalErrorMessages
                .Any(message => ex.Message.IndexOf(message, StringComparison.InvariantCultureIgnoreCase) >= 0);
        }

        /// <summary>
        /// Must run before a connection string is built, because the string embeds Token.
        /// </summary>
        private void RefreshTokenIfNeeded()
        {
            if (AzureAuthenticator.IsTokenCloseToExpire || tokenCredentials == null)
            {
                Token = AzureAuthenticator.GetToken();
                tokenCredentials = new TokenCredentials(Token, "Bearer");
            }
        }

        private static readonly string[] nonCriticalErrorMessages = new[]
        {
            "does not have permission to call the Discover method",
            "does not exist, or you do not have permissions to access it.",
            "needs to be an administrator to read the metadata of the database",
            "This operation is not allowed, as the database",
            "The remote server returned an error: (401) Unauthorized",
            "PowerBIEntityNotFound",
        };

        public AdomdConnection GetAdomdClient(string workspaceName, int? timeout = null)
        {
            // No dataset scope: connection string contains Data Source but not Catalog
            // Caches connections to workspaces in the dictionary.
            if (workspaceConnections.TryGetValue(workspaceName, out var cachedConnection) &&
                cachedConnection.State == ConnectionState.Open)
            {
                return cachedConnection;
            }

            RefreshTokenIfNeeded();

            string connectionString = string.Empty;

            // Replaced Data Source with the one from the instance (to make it work with the Azure and On-premises PowerBI service).
            string dataSource = BuildDataSource(workspaceName);

            // Connect Timeout is added only when a timeout is given; otherwise the provider's
            // default applies.
            if (timeout == null)
            {
                connectionString = $"{dataSource};Password={Token}; Impersonation Level=Impersonate;";
            }
            else
            {
                connectionString = $"{dataSource};Password={Token}; Impersonation Level=Impersonate;Connect Timeout={timeout};";
            }

            try
            {
                var adomdClient = new AdomdConnection(connectionString);
                adomdClient.Open();
                // Stored only after Open succeeds, so a failed connection is never cached.
                workspaceConnections[workspaceName] = adomdClient;
                return adomdClient;
            }
            catch (Exception ex)
            {
                // Unlike the dataset overload, no error is treated as non-critical here; every
                // failure is wrapped and thrown.
                throw new InvalidOperationException("Failed to create a new AdomdConnection.", ex);
            }
        }

        /// <summary>
        /// A cached dataset connection that is closed is reopened with the current token, refreshed
        /// if needed, since the token it was built with may have expired.
        /// </summary>
        public AdomdConnection GetAdomdClient(string workspaceName, string datasetName, int timeout)
        {
            // Example: workspace "Sales" and dataset "Model" give the key "Sales/Model".
            var datasetKey = workspaceName + "/" + datasetName;
            if (datasetConnections.TryGetValue(datasetKey, out var cachedDataSetConnection))
            {
                if (cachedDataSetConnection.State != ConnectionState.Open)
                {
                    try
                    {
                        RefreshTokenIfNeeded();
                        // The rebuilt string uses the current endpoint and token and omits
                        // Impersonation Level, matching the string used for new dataset
                        // connections.
                        cachedDataSetConnection.ConnectionString = $"{BuildDataSource(workspaceName)};Catalog={datasetName};Password={Token};Connect Timeout={timeout};";
                        cachedDataSetConnection.Open();
                    }
                    catch (Exception ex)
                    {
                        throw new InvalidOperationException("Failed to reopen the cached connection.", ex);
                    }
                }
                return cachedDataSetConnection;
            }

            RefreshTokenIfNeeded();

            // Replaced Data Source with the one from the instance (to make it work with the Azure and On-premises PowerBI service).
            string dataSource = BuildDataSource(workspaceName);
            // Construct connection string
            string connectionString = $"{dataSource};Catalog={datasetName};Password={Token};Connect Timeout={timeout};";

            // When Open fails with a non-critical message, null is returned and nothing is cached,
            // so callers must handle null and the next call tries again.
            try
            {
                var adomdClient = new AdomdConnection(connectionString);
                adomdClient.Open();
                datasetConnections[datasetKey] = adomdClient;
                return adomdClient;
            }
            catch (Exception ex) when (IsNonCriticalAdomdError(ex))
            {
                // We don't want to overlog, just silently skip
                return null;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to create a new AdomdConnection.", ex);
            }
        }

        /// <summary>
        /// Affects only connection strings built afterward; an open cached workspace connection
        /// keeps its old data source, while a closed cached dataset connection picks up the new one
        /// when reopened.
        /// </summary>
        public void UpdateXmlaEndpoint(string endpoint)
        {
            xmlaEndpoint = endpoint;
        }
    }
}
