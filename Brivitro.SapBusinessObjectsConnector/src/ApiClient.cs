/*
 * Wraps a shared HttpClient for a JSON REST API. Non-success responses become ClientApiException,
 * and success bodies are deserialized with one shared options set. HttpGet and HttpPost each send
 * a single request. FetchPageAsync builds a limit/offset query string and calls one of them, and
 * FetchAllAsync loops FetchPageAsync, adding limit to offset after each page. The GET pager stops
 * on a null or empty page or on SAP error WSR 00400; the POST pager stops when NextPageLink is
 * empty.
 */
using Brivitro.SapBusinessObjectsConnector.Models;
using Brivitro.SapBusinessObjectsConnector.Models.Errors;
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector;

public class ApiClient
{
	protected const string API_DOCUMENTS_PATH = "raylight/v1/documents";

	protected readonly HttpClient httpClient;

	/// <summary>
	/// Used by every success-body deserialization: case-insensitive matching lets camelCase JSON
	/// fill PascalCase properties, and enums are read from their string names.
	/// </summary>
	protected static readonly JsonSerializerOptions options = new()
	{
		DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
		PropertyNameCaseInsensitive = true,
		Converters = { new JsonStringEnumConverter() }
	};

	protected ApiClient(HttpClient httpClient)
	{
		this.httpClient = httpClient;
	}

	/// <summary>
	/// If the body parses as ErrorResponse, ClientApiException takes its message and SAP code;
	/// invalid JSON throws JsonException, leaving errorReponse null, so the raw body text becomes
	/// the message.
	/// </summary>
	protected static ClientApiException CreateApiException(HttpResponseMessage response)
	{
		HttpStatusCode statusCode = response.StatusCode;
		string message = response.Content.ReadAsStringAsync().Result;
		ErrorResponse? errorReponse = null;
		try
		{
			errorReponse = JsonSerializer.Deserialize<ErrorResponse>(message);
		}
		catch (JsonException)
		{ }

		return new(message, statusCode, errorReponse);
	}

	protected static async Task<T?> HttpGet<T>(HttpClient httpClient, string requestUri, 
		CancellationToken cancellationToken = default)
	{
		// Only IsSuccessStatusCode is checked. A body holding the JSON literal null deserializes
		// to a null result rather than an exception.
		HttpResponseMessage response = await httpClient.GetAsync(requestUri, cancellationToken)
			.ConfigureAwait(false);

		if (!response.IsSuccessStatusCode)
		{
			throw CreateApiException(response);
		}

		return JsonSerializer.Deserialize<T>(await response.Content.ReadAsStringAsync(cancellationToken)
			.ConfigureAwait(false), options);
	}

	protected static async Task<TResult?> HttpPost<TBody, TResult>(HttpClient httpClient, string requestUri,
		TBody body, CancellationToken cancellationToken = default)
	{
		using JsonContent content = JsonContent.Create(body);

		HttpResponseMessage response = await httpClient.PostAsync(requestUri, content, cancellationToken)
			.ConfigureAwait(false);

		if (!response.IsSuccessStatusCode)
		{
			throw CreateApiException(response);
		}

		var responseBody = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
		return JsonSerializer.Deserialize<TResult>(responseBody, options);
	}

	/// <summary>
	/// Keys and values are percent-escaped, but path, limit and offset are not. Example: path
	/// raylight/v1/documents, limit 50, offset 100 and {type: webi} give
	/// raylight/v1/documents?limit=50&amp;offset=100&amp;type=webi.
	/// </summary>
	public static async Task<TResponse?> FetchPageAsync<TResponse, TItem>(HttpClient httpClient, string path,
		int limit, int offset, Dictionary<string, string>? queryParams = null,
		CancellationToken cancellationToken = default) where TResponse : class, IPagedResponse<TItem>
	{
		StringBuilder requestBuilder = new($"{path}?limit={limit}&offset={offset}");

		if (queryParams != null)
		{
			foreach (var param in queryParams)
			{
				requestBuilder.Append($"&{Uri.EscapeDataString(param.Key)}={Uri.EscapeDataString(param.Value)}");
			}
		}

		string request = requestBuilder.ToString();

		return await HttpGet<TResponse>(httpClient, request, cancellationToken);
	}

	/// <summary>
	/// Items are kept in page order. With limit 50, offsets go 0, 50, 100 and so on until a page is
	/// null or empty. Any exception other than WSR 00400 propagates, and the items gathered so far
	/// are lost.
	/// </summary>
	public static async Task<List<TItem>> FetchAllAsync<TResponse, TItem>(HttpClient httpClient, string path,
		int limit, Dictionary<string, string>? queryParams = null, CancellationToken cancellationToken = default)
		where TResponse : class, IPagedResponse<TItem>
	{
		var allItems = new List<TItem>();
		int offset = 0;

		while (true)
		{
			try
			{
				TResponse? resultPage = await FetchPageAsync<TResponse, TItem>(httpClient, path, limit, offset,
					queryParams, cancellationToken);

				if (resultPage?.Items == null || !resultPage.Items.Any())
				{
					break;
				}

				allItems.AddRange(resultPage.Items);
			}
			// If we run into SAP error WSR 00400 (which means 'No object. The provided query is bad.')
			// we should simply stop loading more data as there is no more objects anyway
			catch (ClientApiException clientEx) when (clientEx.SapErrorCode == "WSR 00400")
			{
				break;
			}

			offset += limit;
		}

		return allItems;
	}

	public static async Task<TResponse?> FetchPageAsync<TResponse, TItem>(HttpClient httpClient, string path,
		int limit, int offset, object postBody, Dictionary<string, string>? queryParams = null,
		CancellationToken cancellationToken = default) where TResponse : class, IPagedResponseWithNextPageLink<TItem>
	{
		StringBuilder requestBuilder = new($"{path}?limit={limit}&offset={offset}");

		if (queryParams != null)
		{
			foreach (var param in queryParams)
			{
				requestBuilder.Append($"&{Uri.EscapeDataString(param.Key)}={Uri.EscapeDataString(param.Value)}");
			}
		}

		string request = requestBuilder.ToString();

		return await HttpPost<object, TResponse>(httpClient, request, postBody, cancellationToken);
	}

	/// <summary>
	/// Only an empty NextPageLink ends the loop, so a page with no items but a link still moves on
	/// to the next offset. A ClientApiException is not caught here.
	/// </summary>
	public static async Task<List<TItem>> FetchAllAsync<TResponse, TItem>(HttpClient httpClient, string path,
		int limit, object postBody, Dictionary<string, string>? queryParams = null,
		CancellationToken cancellationToken = default) where TResponse : class, IPagedResponseWithNextPageLink<TItem>
	{
		var allItems = new List<TItem>();
		int offset = 0;

		while (true)
		{
			TResponse? resultPage = await FetchPageAsync<TResponse, TItem>(httpClient, path, limit, offset,
				postBody, queryParams, cancellationToken);

			if (resultPage?.Items != null && resultPage.Items.Any())
			{
				allItems.AddRange(resultPage.Items);
			}

			if (string.IsNullOrEmpty(resultPage?.NextPageLink))
			{
				break;
			}

			offset += limit;
		}

		return allItems;
	}

	public void Dispose()
	{
		GC.SuppressFinalize(this);
	}
}
