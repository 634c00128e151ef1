/*
 * Contract for reading a document's reports and their elements. List needs the document id and
 * takes a limit that defaults to the client's page size. ListElements also needs a report id, and
 * DescribeElement needs an element id as well and may return null.
 */
using Brivitro.SapBusinessObjectsConnector.Models.Reports;

namespace Brivitro.SapBusinessObjectsConnector;

public interface IReportsApi
{
	Task<ElementSpecification?> DescribeElement(string documentId, string reportId, string elementId,
		CancellationToken cancellationToken = default);

	Task<IEnumerable<ReportSummary>> List(string documentId, int limit = SapBusinessObjectsClient.DEFAULT_PAGE_LIMIT,
		CancellationToken cancellationToken = default);

	Task<IEnumerable<Element>> ListElements(string documentId, string reportId,
		CancellationToken cancellationToken = default);
}
