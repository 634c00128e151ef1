/*
 * Wraps four GET calls to the dbt Cloud v2 REST API. Each one builds a URL under baseUrl, sends it
 * through the shared RestClient and turns any non-success status into a DBTCloudException or one
 * of its subtypes. It then deserializes the JSON body into a model class, or returns raw text for
 * artifact files. The instance owns its RestClient and disposes it.
 */
using System;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Numerics;
using System.Threading.Tasks;

using Brivitro.DBTConnector.DBTCloud.Models;

namespace Brivitro.DBTConnector.DBTCloud.ApiManager;

internal class ApiCaller : IDisposable
{
    private const string ACCOUNTS = "accounts";
    private const string RUNS = "runs";
    private const string ARTIFACTS = "artifacts";
    /// <summary>
    /// The leading minus on finished_at asks the server for descending order, so runs that finished
    /// most recently come first; GetLastRun takes the first finished entry from this list.
    /// </summary>
    private const string ORDER_BY = "order_by=-finished_at";
    private readonly RestClient restClientObject;

    private readonly string baseUrl = "https://cloud.getdbt.com/api/v2";

    internal ApiCaller(string token, string host)
    {
        restClientObject = new RestClient(token);
        // This replaces the initial baseUrl, and no separator is inserted, so host must end with a
        // slash: a host ending in ".com/" gives ".com/api/v2".
        baseUrl = host + "api/v2";
    }

    internal async Task<JsonModelOfAccounts> GetModelOfAccountsAsync()
    {
        var url = baseUrl + "/accounts/";
        var responseMessage = await restClientObject.GetResponse(url);
        if (!responseMessage.IsSuccessStatusCode)
        {
            // ThrowException throws for every status code, so the body below is read only when the
            // status is a success code.
            ThrowDbtCloudException.ThrowException(responseMessage.StatusCode);
        }
        return await responseMessage.Content.ReadAsAsync<JsonModelOfAccounts>();
    }

    internal async Task<JsonModelOfArtifacts> GetModelOfArtifactsAsync(BigInteger accountId, BigInteger runId)
    {
        var url = $"{baseUrl}/{ACCOUNTS}/{accountId}/{RUNS}/{runId}/{ARTIFACTS}/";
        var responseMessage = await restClientObject.GetResponse(url);
        if (!responseMessage.IsSuccessStatusCode)
        {
            ThrowDbtCloudException.ThrowException(responseMessage.StatusCode);            
        }
        return await responseMessage.Content.ReadAsAsync<JsonModelOfArtifacts>();
    }

    internal async Task<string> GetArtifactAsync(BigInteger accountId, BigInteger runId, string fileName)
    {
        // fileName is appended as given, so it must be a bare artifact name such as
        // "manifest.json".
        var url = $"{baseUrl}/{ACCOUNTS}/{accountId}/{RUNS}/{runId}/{ARTIFACTS}/{fileName}";
        var responseMessage = await restClientObject.GetResponse(url);
        if (!responseMessage.IsSuccessStatusCode)
        {
            ThrowDbtCloudException.ThrowException(responseMessage.StatusCode);
        }

        return await responseMessage.Content.ReadAsStringAsync();
    }

    internal async Task<JsonModelOfRuns> GetModelOfRuns(BigInteger accountId)
    {
        var url = $"{baseUrl}/{ACCOUNTS}/{accountId}/{RUNS}/?{ORDER_BY}";
        var responseMessage = await restClientObject.GetResponse(url);
        if (!responseMessage.IsSuccessStatusCode)
        {
            ThrowDbtCloudException.ThrowException(responseMessage.StatusCode);            
        }
        return await responseMessage.Content.ReadAsAsync<JsonModelOfRuns>();
    }
        
    public void Dispose()
    {
        restClientObject?.Dispose();
    }
}
