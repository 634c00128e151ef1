using Brivitro.SapBusinessObjectsConnector.Models.Universes;
using System.Text;

namespace Brivitro.SapBusinessObjectsConnector;

public class UniversesApiClient : ApiClient, IUniversesApi
{
	public UniversesApiClient(HttpClient httpClient) : base(httpClient)
	{ }

	/// <summary>
	/// The id goes into the path unescaped; the result is null when the response holds no universe.
	/// </summary>
	public async Task<Universe?> Describe(string universeId, CancellationToken cancellationToken = default)
	{
		var requestBuilder = new StringBuilder($"raylight/v1/universes/{universeId}");

		string request = requestBuilder.ToString();

		DescribeUniverseResponse? responseBody = await HttpGet<DescribeUniverseResponse>(httpClient,
			request, cancellationToken);

		return responseBody?.Universe;
	}

	/// <summary>
	/// Reads every page until an empty one; a WSR 00400 error also ends the listing.
	/// </summary>
	public async Task<IEnumerable<UniverseSummary>> List(int limit, CancellationToken cancellationToken = default)
	{
		var requestBuilder = new StringBuilder("raylight/v1/universes");

		string request = requestBuilder.ToString();

		return await FetchAllAsync<ListUniversesResponse, UniverseSummary>(httpClient, request,
			limit, null, cancellationToken);
	}
}
