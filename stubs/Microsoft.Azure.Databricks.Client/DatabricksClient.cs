// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.
using System;

namespace Microsoft.Azure.Databricks.Client
{
    /// <summary>
    /// Client of a Databricks workspace REST API. It keeps the workspace address and token; the
    /// workspace cannot be reached from here, so every request fails with a ClientApiException
    /// (ServiceUnavailable).
    /// </summary>
    public class DatabricksClient : IDisposable
    {
        private DatabricksClient(string baseUrl, string token, long timeoutSeconds)
        {
            BaseUrl = baseUrl;
            Token = token;
            TimeoutSeconds = timeoutSeconds;
            UnityCatalog = new UnityCatalogApiClient(this);
            Pipelines = new PipelinesApiClient(this);
        }

        public string BaseUrl { get; }

        internal string Token { get; }

        public long TimeoutSeconds { get; }

        public UnityCatalogApiClient UnityCatalog { get; }

        public PipelinesApiClient Pipelines { get; }

        public static DatabricksClient CreateClient(string baseUrl, string token, long timeoutSeconds = 30)
        {
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                throw new ArgumentNullException(nameof(baseUrl));
            }

            return new DatabricksClient(baseUrl, token, timeoutSeconds);
        }

        internal ClientApiException NotReachable()
        {
            return new ClientApiException($"The Databricks workspace {BaseUrl} cannot be reached from here.", System.Net.HttpStatusCode.ServiceUnavailable);
        }

        public void Dispose()
        {
        }
    }
}
