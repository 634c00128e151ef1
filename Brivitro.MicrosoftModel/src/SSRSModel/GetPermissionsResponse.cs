using System.ServiceModel;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// SOAP response of the ReportService2010 GetPermissions operation: the operations the user may perform on an item.
    /// </summary>
    [MessageContract(WrapperName = "GetPermissionsResponse", WrapperNamespace = ReportService2010Namespace.Value, IsWrapped = true)]
    public class GetPermissionsResponse
    {
        [MessageHeader(Namespace = ReportService2010Namespace.Value)]
        public ServerInfoHeader ServerInfoHeader;

        [MessageBodyMember(Namespace = ReportService2010Namespace.Value, Order = 0)]
        [XmlArrayItem("Operation", IsNullable = false)]
        public string[] Permissions;

        public GetPermissionsResponse()
        {
        }
    }
}
