/*
 * Lists universe objects and their connection links by POSTing a CMS query to v1/cmsquery and
 * paging with the NextPageLink pager.
 */
using Brivitro.SapBusinessObjectsConnector.Models.Connections;
using System.Text;

namespace Brivitro.SapBusinessObjectsConnector;

public class CmsQueryApiClient : ApiClient, ICmsQueryApi
{
	public CmsQueryApiClient(HttpClient httpClient) : base(httpClient)
	{ }

	public async Task<List<Entry>> UniversesConnections(CancellationToken cancellationToken = default)
	{
		var body = new
		{
			query = "select SI_ID, SI_NAME, SI_SPECIFIC_KIND, SI_DATACONNECTION, SI_SL_UNIVERSE_TO_CONNECTIONS " +
			"from ci_appobjects where si_specific_kind='Universe' or SI_SPECIFIC_KIND='DSL.Universe'"
		};

		// Offsets advance 0, 1, 2 and so on, with one POST per step until a response has no
		// NextPageLink.
		const int limit = 1;
		StringBuilder requestBuilder = new("v1/cmsquery");

		return await FetchAllAsync<EntriesList, Entry>(httpClient, requestBuilder.ToString(), limit, body, null, cancellationToken);
	}
}
