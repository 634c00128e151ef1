using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace Brivitro.Fivetran.ApiManager;
/// <summary>
/// Ensures authorization header and JSON content header are present in the request.
/// </summary>
public class FivetranHttpClient : HttpClient
{
    //Base URL for all Brivitro calls to Fivetran REST API
    private const string BASE_URL = "https://api.fivetran.com";

    /// <param name="apiKey">Acquired via Fivetran Dashboard > account setting > api config</param>
    /// <param name="apiSecret">Acquired via Fivetran Dashboard > account setting > api config</param>
    public FivetranHttpClient(string apiKey, string apiSecret)
    {
        SetFivetranHttpClient(this, apiKey, apiSecret);
    }

    /// <summary>
    /// Public and static so another HttpClient, for example one built in tests, can be given the
    /// same headers and base address. Any existing default headers on that client are cleared
    /// first.
    /// </summary>
    public static void SetFivetranHttpClient(HttpClient httpClient, string apiKey, string apiSecret)
    {
        ArgumentNullException.ThrowIfNull(httpClient, nameof(httpClient));

        var token = GetToken(apiKey, apiSecret);
        httpClient.DefaultRequestHeaders.Clear();
        // Basic authentication takes the key and secret joined by ':' and Base64-encoded. For
        // example, key "k" and secret "s" give "k:s", which encodes to "azpz".
        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", token);
        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        // Relative endpoint paths in FivetranApiCaller rely on this base address.
        httpClient.BaseAddress = new Uri(BASE_URL);
    }

    /// <summary>
    /// Encodes the concatenation of the API key and secret using the Base64 algorithm.
    /// </summary>
    /// <remarks>Acquired via Fivetran Dashboard > account setting > api config</remarks> 
    private static string GetToken(string apiKey, string apiSecret)
    {
        // ASCII encoding turns any non-ASCII character in the key or secret into '?'.
        return Convert.ToBase64String(Encoding.ASCII.GetBytes(apiKey + ":" + apiSecret));
    }
}
