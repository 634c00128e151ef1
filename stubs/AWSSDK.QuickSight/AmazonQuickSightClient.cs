// Stand-in for the AWSSDK.QuickSight package: the client of the QuickSight service. It keeps the credentials and the region; every call
// needs the service, which cannot be reached from here, and fails with AmazonQuickSightException.
using System;
using System.Threading;
using System.Threading.Tasks;
using Amazon.QuickSight.Model;

namespace Amazon.QuickSight
{
    public class AmazonQuickSightClient : IDisposable
    {
        private readonly RegionEndpoint region;

        public AmazonQuickSightClient(string awsAccessKeyId, string awsSecretAccessKey, RegionEndpoint region)
        {
            this.region = region;
        }

        private AmazonQuickSightException NotReachable()
            => new AmazonQuickSightException($"The QuickSight service in {region?.SystemName} is not reachable (AWSSDK.QuickSight stand-in).");

        /// <summary>
        /// As in every call of this stub, the cancellation token is ignored, so an already
        /// cancelled token still gives AmazonQuickSightException rather than a cancelled task as in
        /// the SDK client.
        /// </summary>
        public Task<ListDataSourcesResponse> ListDataSourcesAsync(ListDataSourcesRequest request, CancellationToken cancellationToken = default)
            => Task.FromException<ListDataSourcesResponse>(NotReachable());

        public Task<ListDataSetsResponse> ListDataSetsAsync(ListDataSetsRequest request, CancellationToken cancellationToken = default)
            => Task.FromException<ListDataSetsResponse>(NotReachable());

        public Task<ListAnalysesResponse> ListAnalysesAsync(ListAnalysesRequest request, CancellationToken cancellationToken = default)
            => Task.FromException<ListAnalysesResponse>(NotReachable());

        public Task<ListDashboardsResponse> ListDashboardsAsync(ListDashboardsRequest request, CancellationToken cancellationToken = default)
            => Task.FromException<ListDashboardsResponse>(NotReachable());

        public Task<DescribeDataSetResponse> DescribeDataSetAsync(DescribeDataSetRequest request, CancellationToken cancellationToken = default)
            => Task.FromException<DescribeDataSetResponse>(NotReachable());

        public Task<DescribeAnalysisResponse> DescribeAnalysisAsync(DescribeAnalysisRequest request, CancellationToken cancellationToken = default)
            => Task.FromException<DescribeAnalysisResponse>(NotReachable());

        public Task<DescribeAnalysisDefinitionResponse> DescribeAnalysisDefinitionAsync(DescribeAnalysisDefinitionRequest request, CancellationToken cancellationToken = default)
            => Task.FromException<DescribeAnalysisDefinitionResponse>(NotReachable());

        public Task<DescribeDashboardResponse> DescribeDashboardAsync(DescribeDashboardRequest request, CancellationToken cancellationToken = default)
            => Task.FromException<DescribeDashboardResponse>(NotReachable());

        public Task<DescribeDashboardDefinitionResponse> DescribeDashboardDefinitionAsync(DescribeDashboardDefinitionRequest request, CancellationToken cancellationToken = default)
            => Task.FromException<DescribeDashboardDefinitionResponse>(NotReachable());

        /// <summary>
        /// Dispose does nothing in this stub, unlike the SDK client, which releases the resources
        /// it holds for its HTTP requests.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
