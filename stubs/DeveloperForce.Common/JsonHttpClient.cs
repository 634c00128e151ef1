// Stand-in for the DeveloperForce.Common package: the JSON client of the Salesforce REST API. Salesforce
// cannot be reached from here, so every request fails with ForceException.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Salesforce.Common
{
    public class JsonHttpClient : IDisposable
    {
        private readonly string instanceUrl;

        public JsonHttpClient(string instanceUrl, string apiVersion, string accessToken, HttpClient httpClient, bool callerWillDisposeHttpClient = false)
        {
            this.instanceUrl = instanceUrl;
        }

        public Task<T> HttpGetAsync<T>(string urlSuffix)
        {
            return Task.FromException<T>(new ForceException($"Salesforce at {instanceUrl} is not reachable: this build carries a stand-in for the DeveloperForce client."));
        }

        public void Dispose()
        {
        }
    }
}
