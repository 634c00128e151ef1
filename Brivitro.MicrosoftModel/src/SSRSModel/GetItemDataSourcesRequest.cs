/*
 * Wraps a GetItemDataSources call as a SOAP message in the ReportService2010 namespace, with the
 * trusted user header and one item path.
 */
using System.ServiceModel;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// SOAP request of the ReportService2010 GetItemDataSources operation.
    /// </summary>
    [MessageContract(WrapperName = "GetItemDataSources", WrapperNamespace = ReportService2010Namespace.Value, IsWrapped = true)]
    public class GetItemDataSourcesRequest
    {
        /// <summary>
        /// Travels as a SOAP header, outside the wrapped body.
        /// </summary>
        [MessageHeader(Namespace = ReportService2010Namespace.Value)]
        public TrustedUserHeader TrustedUserHeader;

        /// <summary>
        /// The only body member: the path of the item whose data sources are requested.
        /// </summary>
        [MessageBodyMember(Namespace = ReportService2010Namespace.Value, Order = 0)]
        public string ItemPath;

        public GetItemDataSourcesRequest()
        {
        }
    }
}
