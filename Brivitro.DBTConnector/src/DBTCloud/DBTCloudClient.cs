/*
 * Public entry point for dbt Cloud that turns ApiCaller's JSON models into simple results: account
 * names mapped to ids, artifact availability flags, raw manifest and catalog text, and the id of
 * the latest finished run. Each method makes its own request, so checking both artifacts fetches
 * the artifact list twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;

using Brivitro.DBTConnector.DBTCloud.ApiManager;

namespace Brivitro.DBTConnector.DBTCloud;

public class DBTCloudClient : IDisposable
{
    private const string MANIFEST = "manifest.json";
    private const string CATALOG = "catalog.json";
 
    private readonly ApiCaller apiCaller;
    public DBTCloudClient(string token, string host)
    {
        this.apiCaller = new ApiCaller(token, host);
    }

    public async Task<Dictionary<string, BigInteger>> DictionaryOfAccountsAsync()
    {
        var data = await apiCaller.GetModelOfAccountsAsync();
        // ToDictionary throws ArgumentException if two accounts share a name.
        return data.Data.ToDictionary(x => x.Name, x => x.Id);
    }

    private async Task<List<string>> ListOfArtifactsAsync(BigInteger accountId, BigInteger runId)
    {
        var data = await apiCaller.GetModelOfArtifactsAsync(accountId, runId);
        return data.Data;
    }

    public async Task<bool> IsManifestAvailableAsync(BigInteger accountId, BigInteger runId)
    {
        var allArtifacts = await ListOfArtifactsAsync(accountId, runId);
        // Both sides are upper-cased, so the match ignores case and "Manifest.JSON" counts as
        // present.
        return allArtifacts
            .Select(x => x.ToUpper())
            .Contains(MANIFEST.ToUpper());
    }

    public async Task<bool> IsCatalogAvailableAsync(BigInteger accountId, BigInteger runId)
    {
        var allArtifacts = await ListOfArtifactsAsync(accountId, runId);
        return allArtifacts
            .Select(x => x.ToUpper())
            .Contains(CATALOG.ToUpper());
    }

    public async Task<string> GetManifestFileAsync(BigInteger accountId, BigInteger runId)
    {
        return await apiCaller.GetArtifactAsync(accountId, runId, MANIFEST);
    }

    public async Task<string> GetCatalogFileAsync(BigInteger accountId, BigInteger runId)
    {
        return await apiCaller.GetArtifactAsync(accountId, runId, CATALOG);
    }

    public async Task<BigInteger?> GetLastRun(BigInteger accountId)
    {
        var data = await apiCaller.GetModelOfRuns(accountId);
        // Runs arrive newest-finished first; entries with null or empty FinishedAt are skipped,
        // and null is returned when no run has finished.
        var lastRun = data.Data.FirstOrDefault(x => !string.IsNullOrEmpty(x.FinishedAt));
        return lastRun?.Id;
    }

    public void Dispose()
    {
        // Disposing this also disposes the underlying HTTP client through ApiCaller.
        apiCaller.Dispose();
    }
}
