/*
 * Builds HTTP access to an Atlas server from a base URL, an optional port and credentials.
 * GetConnectionUrl joins URL and port, and both GetHttpClient and GetEndpointUri build on it, so
 * client base addresses and endpoint URIs share one host part. Each GetHttpClient call returns a
 * new client with JSON Accept and Basic authorization headers, which the caller disposes.
 */
using System.Collections.Specialized;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Text;

namespace Brivitro.ApacheAtlasCatalog
{
    internal class AtlasConnection : IDisposable
    {
        public const string URL_EXTENSION = "/api/atlas/v2/";
        private const string VERSION_URL = "/api/atlas/admin/version";

        public string Url { get; set; }

        public string Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public bool IsSSLTurnedOff {  get; set; }

        public AtlasConnection(string url, string port, string username, string password, bool isSSLTurnedOff)
        {
            this.Url = url;
            Port = port;
            this.Username = username;
            this.Password = password;
            IsSSLTurnedOff = isSSLTurnedOff;
        }

        /// <summary>
        /// The extension is appended to the connection URL to form BaseAddress; an empty one leaves
        /// the bare host.
        /// </summary>
        public HttpClient GetHttpClient(string url_extension = URL_EXTENSION)
        {
            HttpClient httpClient;
            if (IsSSLTurnedOff)
            {
                var handler = new HttpClientHandler
                {
                    ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => true
                };
                httpClient = new HttpClient(handler);
            }
            else
            {
                httpClient = new HttpClient();
            }
            httpClient.BaseAddress = new Uri(GetConnectionUrl() + url_extension);
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // Credentials are Base64 of "username:password"; for example "a:b" becomes "YTpi".
            string authInfo = Convert.ToBase64String(Encoding.ASCII.GetBytes($"{Username}:{Password}"));
            httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", authInfo);
            return httpClient;
        }

        public async Task<HttpResponseMessage> GetBasicConnectionAsync()
        {
            // The version path sits outside the v2 prefix, so the base address is the bare host;
            // the client is disposed once the response arrives, and only the response is returned.
            using (var _httpClient = GetHttpClient(url_extension:""))
            {
                return await _httpClient.GetAsync(VERSION_URL);
            }
        }

        public async Task<string> GetAtlasVersionAsync()
        {
            var response = await GetBasicConnectionAsync();
            // Any status other than 200 gives an empty string, while exceptions thrown by GetAsync
            // still propagate.
            if (response == null || response.StatusCode != System.Net.HttpStatusCode.OK)
                return string.Empty;

            return await response.Content.ReadAsStringAsync();
        }

        public Uri GetEndpointUri(string endpoint, NameValueCollection queryParams)
        {
            UriBuilder builder = new UriBuilder(new Uri(GetConnectionUrl() + URL_EXTENSION + endpoint));

            if (queryParams != null)
            {
                // Replaces the whole query with escaped key=value pairs joined by &; a null
                // collection leaves the URI without a query.
                builder.Query = string.Join("&",
                    queryParams.AllKeys.Select(key => $"{Uri.EscapeDataString(key)}={Uri.EscapeDataString(queryParams[key])}"));
            }
            return builder.Uri;
        }

        private string GetConnectionUrl() => string.IsNullOrEmpty(Port) ? Url : Url + ":" + Port;

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
