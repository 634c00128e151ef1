using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Hevo.ApiManager
{
    /// <summary>
    /// Http client for making API calls. It communicates with <see cref="HevoApiCaller"/>.
    /// </summary>
    public class HevoRestClient : IDisposable
    {
        /// <summary>
        /// Kept in seconds, as given, for use in timeout messages; the HttpClient holds the same
        /// value as a TimeSpan.
        /// </summary>
        public int Timeout { get; private set; }

        private readonly HttpClient client;
        private readonly string host;

        public HevoRestClient(string username, string pass, string urlBase, int timeout)
        {
            Timeout = timeout;
            client = new HttpClient() { Timeout = TimeSpan.FromSeconds(timeout) };
            client.DefaultRequestHeaders.Accept.Clear();

            // Basic authentication: base64 of "username:password" in UTF-8, set once as a default
            // header on every request.
            var basicToken = Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + pass)); //only when we already have username and pass
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", basicToken);  //only when we already have username and pass
            // Every path passed to GetResponse is appended to this prefix, so paths must start
            // with "/" and urlBase must not end with one.
            host = urlBase + "/api/public/v2.0";
        }

        private string BuildUrl(string url)
        {
            return this.host + url;
        }

        internal async Task<HttpResponseMessage> GetResponse(string url, CancellationToken cancellationToken = default)
        {
            var apiCallUrl = this.BuildUrl(url);
            return await this.client.GetAsync(apiCallUrl, cancellationToken).ConfigureAwait(false);
        }

        public void Dispose()
        {
            this.client.Dispose();
        }
    }
}
