/*
 * Calls the ReportService2010 operations through a WCF channel, with the binding and endpoint
 * address supplied by the caller. Each method packs its arguments into the matching request
 * message contract, so callers never build request objects. Each returns the channel's task
 * unchanged, without awaiting it or handling errors.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// WCF client of the report server's ReportService2010 endpoint; each call sends the trusted
    /// user header and returns the whole response message, server info header included.
    /// </summary>
    public class ReportingService2010SoapClient : ClientBase<ReportingService2010Soap>
    {
        /// <summary>
        /// Binding and address come only from the caller; nothing is read from configuration here.
        /// </summary>
        public ReportingService2010SoapClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Passes the arguments straight into a ListChildrenRequest, so recursive picks between the
        /// whole subtree and direct children only.
        /// </summary>
        public Task<ListChildrenResponse> ListChildrenAsync(TrustedUserHeader trustedUserHeader, string itemPath, bool recursive)
        {
            return Channel.ListChildrenAsync(new ListChildrenRequest { TrustedUserHeader = trustedUserHeader, ItemPath = itemPath, Recursive = recursive });
        }

        /// <summary>
        /// The data source argument becomes the request's single body member.
        /// </summary>
        public Task<GetDataSourceContentsResponse> GetDataSourceContentsAsync(TrustedUserHeader trustedUserHeader, string dataSource)
        {
            return Channel.GetDataSourceContentsAsync(new GetDataSourceContentsRequest { TrustedUserHeader = trustedUserHeader, DataSource = dataSource });
        }

        /// <summary>
        /// The item path becomes the request's single body member.
        /// </summary>
        public Task<GetItemDataSourcesResponse> GetItemDataSourcesAsync(TrustedUserHeader trustedUserHeader, string itemPath)
        {
            return Channel.GetItemDataSourcesAsync(new GetItemDataSourcesRequest { TrustedUserHeader = trustedUserHeader, ItemPath = itemPath });
        }

        /// <summary>
        /// The item path becomes the request's single body member.
        /// </summary>
        public Task<GetItemDefinitionResponse> GetItemDefinitionAsync(TrustedUserHeader trustedUserHeader, string itemPath)
        {
            return Channel.GetItemDefinitionAsync(new GetItemDefinitionRequest { TrustedUserHeader = trustedUserHeader, ItemPath = itemPath });
        }

        /// <summary>
        /// The item path becomes the request's single body member.
        /// </summary>
        public Task<GetPermissionsResponse> GetPermissionsAsync(TrustedUserHeader trustedUserHeader, string itemPath)
        {
            return Channel.GetPermissionsAsync(new GetPermissionsRequest { TrustedUserHeader = trustedUserHeader, ItemPath = itemPath });
        }
    }
}
