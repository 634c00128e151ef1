/*
 * Reads report structure inside a document: the document's reports, a report's elements and one
 * element's specification. Each takes a single GET under the documents path, and the response
 * wrapper is unwrapped to its inner object or list.
 */
using Brivitro.SapBusinessObjectsConnector.Models.Reports;
using System.Text;

namespace Brivitro.SapBusinessObjectsConnector;

public class ReportsApiClient : ApiClient, IReportsApi
{
	public ReportsApiClient(HttpClient httpClient) : base(httpClient)
	{ }

	public async Task<ElementSpecification?> DescribeElement(string documentId, string reportId,
		string elementId, CancellationToken cancellationToken = default)
	{
		// Example: document 42, report 3 and element 10 give
		// raylight/v1/documents/42/reports/3/elements/10.
		var requestBuilder = new StringBuilder($"{API_DOCUMENTS_PATH}/{documentId}/reports/{reportId}/elements/{elementId}");

		string request = requestBuilder.ToString();

		DescribeElementResponse? response = await HttpGet<DescribeElementResponse>(httpClient, request,
			cancellationToken);

		return response?.Element;
	}

	public async Task<IEnumerable<ReportSummary>> List(string documentId, int limit, CancellationToken cancellationToken = default)
	{
		var requestBuilder = new StringBuilder($"{API_DOCUMENTS_PATH}/{documentId}/reports");

		string request = requestBuilder.ToString();

		// One GET with no paging query parameters. The result is the Reports.Reports array, or an
		// empty array when either level is null.
		ListReportsResponse? responseBody = await HttpGet<ListReportsResponse>(httpClient, request,
			cancellationToken);
		return responseBody?.Reports?.Reports ?? Array.Empty<ReportSummary>();
	}

	public async Task<IEnumerable<Element>> ListElements(string documentId, string reportId,
		CancellationToken cancellationToken = default)
	{
		var requestBuilder = new StringBuilder($"{API_DOCUMENTS_PATH}/{documentId}/reports/{reportId}/elements");

		string request = requestBuilder.ToString();

		ListElementsResponse? response = await HttpGet<ListElementsResponse>(httpClient, request,
			cancellationToken);
		// Both the outer response and its Elements object are null-checked; a missing list gives
		// an empty sequence.
		return response?.Elements?.Element ?? Array.Empty<Element>();
	}
}
