// Stand-in for the DeveloperForce.Force package: the client of the Salesforce REST API, on top of the JSON
// client. Salesforce cannot be reached from here, so every request fails with ForceException.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Salesforce.Common;

namespace Salesforce.Force
{
    public class ForceClient : IDisposable
    {
        protected readonly JsonHttpClient _jsonHttpClient;

        public ForceClient(string instanceUrl, string accessToken, string apiVersion)
            : this(instanceUrl, accessToken, apiVersion, new HttpClient(), new HttpClient())
        {
        }

        public ForceClient(string instanceUrl, string accessToken, string apiVersion, HttpClient httpClientForJson, HttpClient httpClientForXml, bool callerWillDisposeHttpClients = false)
        {
            _jsonHttpClient = new JsonHttpClient(instanceUrl, apiVersion, accessToken, httpClientForJson, callerWillDisposeHttpClients);
        }

        public Task<List<T>> RecentAsync<T>(int limit = 200)
        {
            return _jsonHttpClient.HttpGetAsync<List<T>>($"recent/?limit={limit}");
        }

        public void Dispose()
        {
            _jsonHttpClient.Dispose();
        }
    }
}
