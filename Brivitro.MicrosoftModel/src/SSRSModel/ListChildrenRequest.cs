/*
 * Wraps a ListChildren call as a SOAP message in the ReportService2010 namespace. It carries the
 * trusted user header, a folder path and a recursion flag.
 */
using System.ServiceModel;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// SOAP request of the ReportService2010 ListChildren operation.
    /// </summary>
    [MessageContract(WrapperName = "ListChildren", WrapperNamespace = ReportService2010Namespace.Value, IsWrapped = true)]
    public class ListChildrenRequest
    {
        /// <summary>
        /// Sent as a SOAP header, not inside the body.
        /// </summary>
        [MessageHeader(Namespace = ReportService2010Namespace.Value)]
        public TrustedUserHeader TrustedUserHeader;

        /// <summary>
        /// Order 0 puts the path first in the body, ahead of Recursive at order 1.
        /// </summary>
        [MessageBodyMember(Namespace = ReportService2010Namespace.Value, Order = 0)]
        public string ItemPath;

        /// <summary>
        /// Serialized second; decides whether the server lists the whole subtree or only direct
        /// children.
        /// </summary>
        [MessageBodyMember(Namespace = ReportService2010Namespace.Value, Order = 1)]
        public bool Recursive;

        public ListChildrenRequest()
        {
        }
    }
}
