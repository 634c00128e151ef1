/*
 * Contract for reading documents and the variables and data providers inside them. Only List takes
 * a limit, which defaults to the client's page size. Every other call is scoped by a document id.
 * The Describe calls also take a variable id or a data provider id, and they may return null.
 */
using Brivitro.SapBusinessObjectsConnector.Models.DataProviders;
using Brivitro.SapBusinessObjectsConnector.Models.Documents;
using Brivitro.SapBusinessObjectsConnector.Models.Variables;

namespace Brivitro.SapBusinessObjectsConnector;

public interface IDocumentsApi
{
	Task<Variable?> DescribeVariable(string documentId, string variableId, CancellationToken cancellationToken = default);

	Task<IEnumerable<DocumentSummary>> List(int limit = SapBusinessObjectsClient.DEFAULT_PAGE_LIMIT,
		CancellationToken cancellationToken = default);

	Task<IEnumerable<VariableSummary>> ListVariables(string documentId, CancellationToken cancellationToken = default);

	Task<DataProvider?> DescribeDataProvider(string documentId, string dataProviderId,
		CancellationToken cancellationToken = default);

	Task<IEnumerable<DataProviderSummary>> ListDataProviders(string documentId,
		CancellationToken cancellationToken = default);
}
