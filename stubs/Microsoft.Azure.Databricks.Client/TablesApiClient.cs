// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.
using Microsoft.Azure.Databricks.Client.Models.UnityCatalog;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Azure.Databricks.Client
{
    public class TablesApiClient
    {
        private readonly DatabricksClient client;

        internal TablesApiClient(DatabricksClient client) => this.client = client;

        /// <summary>
        /// Each call returns a task that has already faulted with the NotReachable exception,
        /// whereas the package client calls the Unity Catalog tables API.
        /// </summary>
        public Task<Table> Get(string fullTableName, CancellationToken cancellationToken = default)
            => Task.FromException<Table>(client.NotReachable());

        public Task<(IEnumerable<Table>, string)> List(string catalogName, string schemaName, int maxResults = 0,
            string pageToken = null, CancellationToken cancellationToken = default)
            => Task.FromException<(IEnumerable<Table>, string)>(client.NotReachable());

        public Task<(IEnumerable<TableSummary>, string)> ListSummaries(string catalogName, int maxResults = 0,
            string schemaNamePattern = null, string tableNamePattern = null, string pageToken = null,
            CancellationToken cancellationToken = default)
            => Task.FromException<(IEnumerable<TableSummary>, string)>(client.NotReachable());
    }
}
