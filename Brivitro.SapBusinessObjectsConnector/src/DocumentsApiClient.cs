/*
 * Reads Web Intelligence document metadata through GET endpoints under raylight/v1/documents. The
 * document list is paged through FetchAllAsync with a type filter. Variables and data providers
 * each come back from one request and are unwrapped from a nested wrapper object. Describe calls
 * return the inner object, or null when the body or that property is missing.
 */
using Brivitro.SapBusinessObjectsConnector.Models.Documents;
using Brivitro.SapBusinessObjectsConnector.Models.DataProviders;
using Brivitro.SapBusinessObjectsConnector.Models.Variables;
using System.Text;

namespace Brivitro.SapBusinessObjectsConnector;

public class DocumentsApiClient : ApiClient, IDocumentsApi
{
	public DocumentsApiClient(HttpClient httpClient) : base(httpClient)
	{ }

	public async Task<Variable?> DescribeVariable(string documentId, string variableId,
		CancellationToken cancellationToken = default)
	{
		// Example: document 42 and variable 7 give raylight/v1/documents/42/variables/7.
		var requestBuilder = new StringBuilder($"{API_DOCUMENTS_PATH}/{documentId}/variables/{variableId}");

		string request = requestBuilder.ToString();

		DescribeVariableResponse? response = await HttpGet<DescribeVariableResponse>(httpClient,
			request, cancellationToken);

		return response?.Variable;
	}

	public async Task<IEnumerable<DocumentSummary>> List(int limit, CancellationToken cancellationToken = default)
	{
		var requestBuilder = new StringBuilder(API_DOCUMENTS_PATH);
		var queryParams = new Dictionary<string, string>
		{
			{ "type", "webi" }					// for now only list documents of type Web Intelligence
		};

		string request = requestBuilder.ToString();

		// With the filter, the first request reads
		// raylight/v1/documents?limit=50&offset=0&type=webi when limit is 50.
		return await FetchAllAsync<ListDocumentsResponse, DocumentSummary>(httpClient, request, limit,
			queryParams, cancellationToken);
	}

	public async Task<IEnumerable<VariableSummary>> ListVariables(string documentId,
		CancellationToken cancellationToken = default)
	{
		var requestBuilder = new StringBuilder($"{API_DOCUMENTS_PATH}/{documentId}/variables");

		string request = requestBuilder.ToString();

		ListVariablesResponse? responseBody = await HttpGet<ListVariablesResponse>(httpClient, request,
			cancellationToken);

		// The list sits two levels deep (Variables.Variables). A null at either level yields an
		// empty array rather than null, so callers can enumerate the result without checks.
		return responseBody?.Variables?.Variables ?? Array.Empty<VariableSummary>();
	}

	public async Task<DataProvider?> DescribeDataProvider(string documentId, string dataProviderId,
		CancellationToken cancellationToken = default)
	{
		var requestBuilder = new StringBuilder($"{API_DOCUMENTS_PATH}/{documentId}/dataproviders/{dataProviderId}");

		string request = requestBuilder.ToString();

		DescribeDataProviderResponse? response = await HttpGet<DescribeDataProviderResponse>(httpClient,
			request, cancellationToken);

		// Null when the body deserializes to null or has no data provider property.
		return response?.DataProvider;
	}

	public async Task<IEnumerable<DataProviderSummary>> ListDataProviders(string documentId,
		CancellationToken cancellationToken = default)
	{
		var requestBuilder = new StringBuilder($"{API_DOCUMENTS_PATH}/{documentId}/dataproviders");

		string request = requestBuilder.ToString();

		ListDataProvidersResponse? responseBody = await HttpGet<ListDataProvidersResponse>(httpClient,
			request, cancellationToken);

		// Same two-level unwrapping as ListVariables, with an empty array when either level is
		// missing.
		return responseBody?.DataProviders?.DataProviders ?? Array.Empty<DataProviderSummary>();
	}
}
