/*
 * Extends the Salesforce ForceClient with a Tooling API query. Both constructors pass every
 * argument straight to the base client unchanged.
 */
using Salesforce.Common.Models.Json;
using Salesforce.Force;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Brivitro.Import.Helpers.Salesforce;

public class BrivitroSalesforceClient : ForceClient
{
    public BrivitroSalesforceClient(string instanceUrl, string accessToken, string apiVersion) : base(instanceUrl,
        accessToken, apiVersion)
    {
    }

    public BrivitroSalesforceClient(string instanceUrl, string accessToken, string apiVersion,
        HttpClient httpClientForJson, HttpClient httpClientForXml, bool callerWillDisposeHttpClients = false) : base(
        instanceUrl, accessToken, apiVersion, httpClientForJson, httpClientForXml, callerWillDisposeHttpClients)
    {
    }

    /// <summary>
    /// The method is not async, so a null or empty query throws at the call instead of returning a
    /// faulted task. The query is escaped with Uri.EscapeDataString and sent as the q parameter of
    /// a GET on the inherited JSON client.
    /// </summary>
    public Task<QueryResult<T>> QueryToolingAsync<T>(string query)
    {
        if (!string.IsNullOrEmpty(query))
            return _jsonHttpClient.HttpGetAsync<QueryResult<T>>("tooling/query?q=" + Uri.EscapeDataString(query));
        else
            throw new ArgumentNullException("query");
    }
}
