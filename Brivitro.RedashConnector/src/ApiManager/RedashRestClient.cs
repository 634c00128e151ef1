using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.RedashConnector.ApiManager
{
    /// <summary>
    /// A class to manage GET method requests to the specified HOST.
    /// </summary>
    class RedashRestClient : IDisposable
    {
        private readonly HttpClient client;
        public string host;

        /// <summary>
        /// A rest client instance
        /// </summary>
        /// <param name="apiKey">API token, an optional field</param>
        /// <param name="url">Host url, a required field</param>
        internal RedashRestClient(string apiKey, string url)
        {
            // One HttpClient is created per instance and reused for all requests until disposed.
            client = new HttpClient();
            client.DefaultRequestHeaders.Accept.Clear();
            // A null key sends an empty Authorization header rather than none.
            client.DefaultRequestHeaders.Add("Authorization", apiKey ?? "");
            // The trailing slash is removed so paths can be appended with a leading slash.
            host = url.TrimEnd('/');
        }

        public void Dispose()
        {
            this.client.Dispose();
        }

        public async Task<string> GetStatus(CancellationToken cancellationToken = default)
        {
            var response = await client.GetAsync(new Uri(host + "/api/jobs"), cancellationToken);
            // Returns the status code name instead of throwing on a failure status.
            return response.StatusCode.ToString();
        }

        internal async Task<string> GetResponse(string url, CancellationToken cancellationToken = default)
        {
            // GetStringAsync throws on a non-success status.
            return await client.GetStringAsync(new Uri(url), cancellationToken);
        }

        public async Task<bool> CheckUri(string url, CancellationToken cancellationToken = default)
        {
            // The body is fetched but only the status is used.
            HttpResponseMessage response = await client.GetAsync(new Uri(url), cancellationToken);
            return response.IsSuccessStatusCode;
        }

    }
}
