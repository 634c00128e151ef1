/*
 * Wraps a RestSharp client that sends authenticated GET requests to a JSON REST API and turns each
 * response body into a typed object. The constructor checks the base URL, token and timeout once,
 * then keeps the client and token for the object's lifetime. FetchDataAsync builds each request
 * through CreateRequest, which adds the JSON Accept header and bearer token, then runs it, checks
 * the status and body, and deserializes with the shared options. Failures come back as exceptions,
 * never as null results.
 */
using System;
using System.Threading.Tasks;
using RestSharp;
using System.Text.Json;

namespace Brivitro.CoalesceConnector
{
    public class CoalesceObjectsClient
    {
        private readonly RestClient client;
        private readonly string token;
        /// <summary>
        /// One instance is shared by every call; case-insensitive matching lets camelCase JSON keys
        /// such as data fill PascalCase properties such as Data.
        /// </summary>
        private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true
        };

        public CoalesceObjectsClient(string baseUrl, string token, int timeout)
        {
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                throw new ArgumentException("Base URL cannot be null, empty, or whitespace.", nameof(baseUrl));
            }

            if (string.IsNullOrWhiteSpace(token))
            {
                throw new ArgumentException("Token cannot be null, empty, or whitespace.", nameof(token));
            }

            if (timeout <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(timeout), "Timeout must be a positive integer greater than zero.");
            }

            // The timeout is read as seconds, so 30 gives each request a 30-second limit.
            var options = new RestClientOptions(baseUrl)
            {
                Timeout = TimeSpan.FromSeconds(timeout)
            };

            client = new RestClient(options);
            this.token = token;
        }

        private RestRequest CreateRequest(string endpoint, Method method)
        {
            if (string.IsNullOrWhiteSpace(endpoint))
            {
                throw new ArgumentException("Endpoint cannot be null, empty, or whitespace.", nameof(endpoint));
            }

            if (string.IsNullOrWhiteSpace(token))
            {
                throw new InvalidOperationException("Token cannot be null, empty, or whitespace. Ensure the client is initialized correctly.");
            }

            var request = new RestRequest(endpoint, method);
            request.AddHeader("Accept", "application/json");
            request.AddHeader("Authorization", $"Bearer {token}");

            return request;
        }

        public async Task<T> FetchDataAsync<T>(string endpoint)
        {
            if (string.IsNullOrWhiteSpace(endpoint))
            {
                throw new ArgumentException("Endpoint cannot be null, empty, or whitespace.", nameof(endpoint));
            }

            var request = CreateRequest(endpoint, Method.Get);
            var response = await client.ExecuteAsync(request).ConfigureAwait(false);

            // Both an error status and a transport failure end here, and the message carries the
            // status code and raw body.
            if (!response.IsSuccessful)
            {
                throw new Exception($"API call failed: {response.StatusCode} - {response.Content}");
            }

            if (string.IsNullOrWhiteSpace(response.Content))
            {
                throw new Exception("API returned empty or null response content.");
            }

            var responseObject = JsonSerializer.Deserialize<T>(response.Content, jsonOptions);
            // A body of the JSON literal null deserializes to null and is rejected here; malformed
            // JSON makes Deserialize throw JsonException before this check.
            if (responseObject == null)
            {
                throw new Exception("Failed to deserialize the response content to the specified type.");
            }

            return responseObject;
        }
    }
}
