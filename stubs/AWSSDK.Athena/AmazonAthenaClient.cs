// Stand-in for the AWSSDK.Athena package: the client of the Athena service. It keeps the region; every call
// needs the service, which cannot be reached from here, and fails with AmazonAthenaException.
using System;
using System.Threading;
using System.Threading.Tasks;
using Amazon.Athena.Model;

namespace Amazon.Athena
{
    public class AmazonAthenaClient : IDisposable
    {
        private readonly AmazonAthenaConfig config;

        public AmazonAthenaClient(string awsAccessKeyId, string awsSecretAccessKey, AmazonAthenaConfig config)
        {
            this.config = config;
        }

        private AmazonAthenaException NotReachable()
            => new AmazonAthenaException($"The Athena service in {config?.RegionEndpoint?.SystemName} is not reachable (AWSSDK.Athena stand-in).");

        /// <summary>
        /// The cancellation token is ignored, so even an already cancelled token gives a task
        /// faulted with AmazonAthenaException, where the SDK client would end the call as
        /// cancelled.
        /// </summary>
        public Task<StartQueryExecutionResponse> StartQueryExecutionAsync(StartQueryExecutionRequest request, CancellationToken cancellationToken = default)
            => Task.FromException<StartQueryExecutionResponse>(NotReachable());

        public Task<GetQueryExecutionResponse> GetQueryExecutionAsync(GetQueryExecutionRequest request, CancellationToken cancellationToken = default)
            => Task.FromException<GetQueryExecutionResponse>(NotReachable());

        public Task<GetQueryResultsResponse> GetQueryResultsAsync(GetQueryResultsRequest request, CancellationToken cancellationToken = default)
            => Task.FromException<GetQueryResultsResponse>(NotReachable());

        public Task<ListEngineVersionsResponse> ListEngineVersionsAsync(ListEngineVersionsRequest request, CancellationToken cancellationToken = default)
            => Task.FromException<ListEngineVersionsResponse>(NotReachable());

        public void Dispose()
        {
        }
    }
}
