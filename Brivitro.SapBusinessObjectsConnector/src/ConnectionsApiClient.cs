/*
 * Reads connection metadata. Describe fetches one connection by id in a single GET and unwraps its
 * Connection, or returns null. List pages through all connection summaries with the GET pager.
 */
using Brivitro.SapBusinessObjectsConnector.Models.Connections;
using System.Collections.Generic;
using System.Text;

namespace Brivitro.SapBusinessObjectsConnector;

public class ConnectionsApiClient : ApiClient, IConnectionsApi
{
	public ConnectionsApiClient(HttpClient httpClient) : base(httpClient)
	{ }

	public async Task<Connection?> Describe(string connectionId, CancellationToken cancellationToken = default)
	{
		var requestBuilder = new StringBuilder($"raylight/v1/connections/{connectionId}");

		string request = requestBuilder.ToString();

		DescribeConnectionResponse? responseBody = await HttpGet<DescribeConnectionResponse>(httpClient,
			request, cancellationToken);

		return responseBody?.Connection;
	}

	public async Task<IEnumerable<ConnectionSummary>> List(int limit, CancellationToken cancellationToken = default)
	{
		var requestBuilder = new StringBuilder($"raylight/v1/connections");

		string request = requestBuilder.ToString();

		// The null argument is queryParams, so each request carries only limit and offset. Paging
		// ends on an empty page or on WSR 00400.
		return await FetchAllAsync<ListConnectionsResponse, ConnectionSummary>(httpClient, request,
			limit, null, cancellationToken);
	}
}
