// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.
using Microsoft.Azure.Databricks.Client.Models.UnityCatalog;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Azure.Databricks.Client
{
    public class LineageApiClient
    {
        private readonly DatabricksClient client;

        internal LineageApiClient(DatabricksClient client) => this.client = client;

        /// <summary>
        /// Returns a task that has already faulted with the NotReachable exception; the package
        /// client calls the workspace's lineage API.
        /// </summary>
        public Task<TablesLineage> GetTablesLineage(string tableName, bool includeEntityLineage = false,
            CancellationToken cancellationToken = default)
            => Task.FromException<TablesLineage>(client.NotReachable());

        public Task<ColumnsLineage> GetColumnsLineage(string tableName, string columnName,
            CancellationToken cancellationToken = default)
            => Task.FromException<ColumnsLineage>(client.NotReachable());
    }
}
