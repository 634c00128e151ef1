// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.
using Microsoft.Azure.Databricks.Client.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Azure.Databricks.Client
{
    /// <summary>
    /// The Delta Live Tables pipelines part of the workspace API.
    /// </summary>
    public class PipelinesApiClient
    {
        private readonly DatabricksClient client;

        internal PipelinesApiClient(DatabricksClient client) => this.client = client;

        public Task<PipelinesList> List(int maxResults = 25, string pageToken = null, CancellationToken cancellationToken = default)
            => Task.FromException<PipelinesList>(client.NotReachable());

        public Task<Pipeline> Get(string pipelineId, CancellationToken cancellationToken = default)
            => Task.FromException<Pipeline>(client.NotReachable());
    }
}
