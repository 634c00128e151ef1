/*
 * Holds one HttpClient that sends a bearer-token Authorization header on every GET; disposing the
 * RestClient disposes that client.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Brivitro.DBTConnector.DBTCloud.ApiManager;

internal class RestClient : IDisposable
{
private readonly HttpClient apiClient;
      
    internal RestClient(string token)
    {
        apiClient = new HttpClient();
        apiClient.DefaultRequestHeaders.Clear();
        apiClient.DefaultRequestHeaders.Add("Authorization", $"Bearer " + token);
    }
      
    public void Dispose()
    {
        this.apiClient?.Dispose();
    }
      
    internal async Task<HttpResponseMessage> GetResponse(string url)
    {
        // Non-success statuses come back as ordinary responses; a malformed or relative URL throws
        // from the Uri constructor before any request is sent.
        return await this.apiClient.GetAsync(new Uri(url));
    }
}
