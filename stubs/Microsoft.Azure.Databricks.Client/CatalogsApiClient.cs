// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.
using Microsoft.Azure.Databricks.Client.Models.UnityCatalog;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Azure.Databricks.Client
{
    public class CatalogsApiClient
    {
        private readonly DatabricksClient client;

        internal CatalogsApiClient(DatabricksClient client) => this.client = client;

        public Task<IEnumerable<Catalog>> List(CancellationToken cancellationToken = default)
            => Task.FromException<IEnumerable<Catalog>>(client.NotReachable());

        public Task<Catalog> Get(string catalogName, CancellationToken cancellationToken = default)
            => Task.FromException<Catalog>(client.NotReachable());
    }
}
