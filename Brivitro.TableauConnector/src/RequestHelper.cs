using System;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Brivitro.TableauConnector
{
    /// <summary>
    /// Signs in to the server over REST and sends REST and Metadata API (GraphQL) requests with the
    /// session token.
    /// </summary>
    public static class RequestHelper
    {
        private const string AUTH_HEADER = "X-Tableau-Auth";
        /// <summary>
        /// Used when the server does not say which REST API version it speaks.
        /// </summary>
        private const string DEFAULT_API_VERSION = "3.4";
        private const string SERVER_INFO_API_VERSION = "2.4";

        private static HttpClient CreateClient(int timeout)
        {
            var client = new HttpClient();
            if (timeout > 0)
            {
                client.Timeout = TimeSpan.FromSeconds(timeout);
            }
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            return client;
        }

        public static TableauConnection OpenConnection(string connectionString, bool signInToSite, int timeout)
        {
            return Task.Run(() => OpenConnectionAsync(connectionString, signInToSite, timeout)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Signs in with the user name and password or the personal access token of the connection
        /// string. With signInToSite the session opens on the site named there, otherwise on the
        /// default site (enough to list the sites).
        /// </summary>
        public static async Task<TableauConnection> OpenConnectionAsync(string connectionString, bool signInToSite, int timeout, CancellationToken cancellationToken = default)
        {
            var settings = TableauConnectionString.Parse(connectionString);
            if (string.IsNullOrWhiteSpace(settings.Host))
            {
                throw new TableauException("The server address is empty.");
            }
            string host = settings.Host.TrimEnd('/');
            if (!host.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !host.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                host = "https://" + host;
            }

            using var client = CreateClient(timeout);
            string apiVersion = await GetApiVersionAsync(client, host, cancellationToken).ConfigureAwait(false);
            string url = $"{host}/api/{apiVersion}";

            var site = new JObject { ["contentUrl"] = signInToSite ? settings.Site ?? string.Empty : string.Empty };
            var credentials = settings.IsToken
                ? new JObject { ["personalAccessTokenName"] = settings.Login, ["personalAccessTokenSecret"] = settings.Token, ["site"] = site }
                : new JObject { ["name"] = settings.Login, ["password"] = settings.Password, ["site"] = site };
            var body = new JObject { ["credentials"] = credentials };

            using var content = new StringContent(body.ToString(Newtonsoft.Json.Formatting.None), Encoding.UTF8, "application/json");
            HttpResponseMessage response = await client.PostAsync(url + "/auth/signin", content, cancellationToken).ConfigureAwait(false);
            string responseText = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                throw new TableauException($"Sign-in failed: {(int)response.StatusCode} {response.ReasonPhrase}{Environment.NewLine}{responseText}");
            }

            JToken signedIn = JObject.Parse(responseText)["credentials"];
            return new TableauConnection
            {
                Host = host,
                ApiVersion = apiVersion,
                Url = url,
                Token = signedIn?["token"]?.Value<string>(),
                SiteId = signedIn?["site"]?["id"]?.Value<string>(),
                SiteContentUrl = signedIn?["site"]?["contentUrl"]?.Value<string>(),
                UserId = signedIn?["user"]?["id"]?.Value<string>(),
                Timeout = timeout
            };
        }

        /// <summary>
        /// Reads the REST API version from the server info, which needs no sign-in; a server that
        /// does not answer it gets the default version.
        /// </summary>
        private static async Task<string> GetApiVersionAsync(HttpClient client, string host, CancellationToken cancellationToken)
        {
            HttpResponseMessage response = await client.GetAsync($"{host}/api/{SERVER_INFO_API_VERSION}/serverinfo", cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                return DEFAULT_API_VERSION;
            }
            try
            {
                var serverInfo = JObject.Parse(await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false));
                return serverInfo["serverInfo"]?["restApiVersion"]?.Value<string>() ?? DEFAULT_API_VERSION;
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return DEFAULT_API_VERSION;
            }
        }

        public static JObject SendGraphQLRequest(TableauConnection connection, string query, JObject variables = null)
        {
            return Task.Run(() => SendGraphQLRequestAsync(connection, query, default, variables)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Sends a Metadata API query and returns its "data" object. Errors the API reports are
        /// thrown as TableauException, with the readable text of known error codes.
        /// </summary>
        public static async Task<JObject> SendGraphQLRequestAsync(TableauConnection connection, string query, CancellationToken cancellationToken = default, JObject variables = null)
        {
            var body = new JObject { ["query"] = query };
            if (variables != null)
            {
                body["variables"] = variables;
            }

            using var client = CreateClient(connection.Timeout);
            using var request = new HttpRequestMessage(HttpMethod.Post, connection.GraphQLUrl)
            {
                Content = new StringContent(body.ToString(Newtonsoft.Json.Formatting.None), Encoding.UTF8, "application/json")
            };
            request.Headers.Add(AUTH_HEADER, connection.Token);
            HttpResponseMessage response = await client.SendAsync(request, cancellationToken).ConfigureAwait(false);
            string responseText = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                throw new TableauException($"Metadata API request failed: {(int)response.StatusCode} {response.ReasonPhrase}{Environment.NewLine}{responseText}", query);
            }

            JObject result = JObject.Parse(responseText);
            if (result["errors"] is JArray errors && errors.Count > 0)
            {
                string message = string.Join(Environment.NewLine, errors.Select(error =>
                {
                    string code = error["extensions"]?["code"]?.Value<string>();
                    return code != null && TableauError.errorCodes.TryGetValue(code, out var text) ? text : error["message"]?.Value<string>();
                }));
                throw new TableauException(message, query);
            }
            return result["data"] as JObject ?? new JObject();
        }

        /// <summary>
        /// GET on url + "/" + path, e.g. ("https://srv/api/3.4", "sites"); returns the JSON body.
        /// </summary>
        public static JObject SendRESTGETRequest(string url, string path, string token)
        {
            using var client = CreateClient(0);
            using var request = new HttpRequestMessage(HttpMethod.Get, $"{url.TrimEnd('/')}/{path}");
            request.Headers.Add(AUTH_HEADER, token);
            HttpResponseMessage response = client.Send(request);
            string responseText = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
            {
                throw new TableauException($"REST request failed: {(int)response.StatusCode} {response.ReasonPhrase}{Environment.NewLine}{responseText}");
            }
            return JObject.Parse(responseText);
        }

        /// <summary>
        /// PUT of a JSON body on baseUrl + "/" + path; the response is returned as it is.
        /// </summary>
        public static HttpResponseMessage SendRESTPUTRequest(string baseUrl, string path, string token, string body)
        {
            using var client = CreateClient(0);
            using var request = new HttpRequestMessage(HttpMethod.Put, $"{baseUrl.TrimEnd('/')}/{path}")
            {
                Content = new StringContent(body ?? string.Empty, Encoding.UTF8, "application/json")
            };
            request.Headers.Add(AUTH_HEADER, token);
            return client.Send(request);
        }

        /// <summary>
        /// Makes a name unique by its object id: "name (abcd1234)", the first 8 hex digits of the id's
        /// SHA-256.
        /// </summary>
        public static string GetNameWithHash(string id, string name)
        {
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(id ?? string.Empty));
            return $"{name} ({Convert.ToHexString(hash, 0, 4).ToLowerInvariant()})";
        }
    }
}
