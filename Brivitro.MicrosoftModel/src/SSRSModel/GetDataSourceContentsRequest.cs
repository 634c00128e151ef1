/*
 * Wraps a GetDataSourceContents call as a SOAP message whose wrapper element and members sit in
 * the ReportService2010 namespace.
 */
using System.ServiceModel;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// SOAP request of the ReportService2010 GetDataSourceContents operation.
    /// </summary>
    [MessageContract(WrapperName = "GetDataSourceContents", WrapperNamespace = ReportService2010Namespace.Value, IsWrapped = true)]
    public class GetDataSourceContentsRequest
    {
        /// <summary>
        /// Sent as a SOAP header rather than in the body.
        /// </summary>
        [MessageHeader(Namespace = ReportService2010Namespace.Value)]
        public TrustedUserHeader TrustedUserHeader;

        /// <summary>
        /// The only body member, carrying the data source to read.
        /// </summary>
        [MessageBodyMember(Namespace = ReportService2010Namespace.Value, Order = 0)]
        public string DataSource;

        public GetDataSourceContentsRequest()
        {
        }
    }
}
