/*
 * Wraps one HttpClient that sends the API key as a bearer token on every request and keeps the
 * host without a trailing slash, so callers can append "/api/v1/..." paths. GetResponse returns a
 * GET body; GetStatus and CheckUri report whether a GET succeeded.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Brivitro.QlikSenseConnector.ApiManager
{

    class QlikSenseRestClient : IDisposable
    {
        private readonly HttpClient client;
        public string host;
        public string apiKey;
        internal QlikSenseRestClient(string apiKey, string url)
        {
            client = new HttpClient();
            client.DefaultRequestHeaders.Accept.Clear();
            this.apiKey = apiKey; // Store the API key as a class variable
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", apiKey); // Pass Api Key in headers
            host = url.TrimEnd('/'); // Host Url
        }
        public void Dispose()
        {
            client.Dispose();
        }
        public bool GetStatus()
        {
            // Blocks on the request; any status other than 200 OK gives false.
            string response = client.GetAsync(host + "/api/v1/items").Result.StatusCode.ToString();
            return response == "OK"; // check if api key was approved
        }

        internal async Task<string> GetResponse(string url)
        {
            // Throws on a non-success status; callers catch this.
            return await client.GetStringAsync(url);
        }

        public async Task<bool> CheckUri(string url)
        {
            HttpResponseMessage message = await client.GetAsync(url);
            return message.IsSuccessStatusCode;
        }
    }

}
