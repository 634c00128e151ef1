/*
 * Contract for a single query that lists the connections of universes as Entry records.
 */
using Brivitro.SapBusinessObjectsConnector.Models.Connections;

namespace Brivitro.SapBusinessObjectsConnector;

public interface ICmsQueryApi
{
	Task<List<Entry>> UniversesConnections(CancellationToken cancellationToken = default);
}
