/*
 * Contract for reading connections: list summaries up to a limit that defaults to the client's
 * page size, or describe one connection by id, which may return null.
 */
using Brivitro.SapBusinessObjectsConnector.Models.Connections;

namespace Brivitro.SapBusinessObjectsConnector;

public interface IConnectionsApi
{
	Task<Connection?> Describe(string connectionId, CancellationToken cancellationToken = default);

	Task<IEnumerable<ConnectionSummary>> List(int limit = SapBusinessObjectsClient.DEFAULT_PAGE_LIMIT,
		CancellationToken cancellationToken = default);
}
