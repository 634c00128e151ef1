/*
 * Contract for reading universes: list summaries up to a limit that defaults to the client's page
 * size, or describe one universe by id, which may return null.
 */
using Brivitro.SapBusinessObjectsConnector.Models.Universes;

namespace Brivitro.SapBusinessObjectsConnector;

public interface IUniversesApi
{
	Task<Universe?> Describe(string universeId, CancellationToken cancellationToken = default);

	Task<IEnumerable<UniverseSummary>> List(int limit = SapBusinessObjectsClient.DEFAULT_PAGE_LIMIT,
		CancellationToken cancellationToken = default);
}
