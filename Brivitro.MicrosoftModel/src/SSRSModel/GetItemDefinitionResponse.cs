using System.ServiceModel;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// SOAP response of the ReportService2010 GetItemDefinition operation: the definition file (RDL, RSD ...) of an item.
    /// </summary>
    [MessageContract(WrapperName = "GetItemDefinitionResponse", WrapperNamespace = ReportService2010Namespace.Value, IsWrapped = true)]
    public class GetItemDefinitionResponse
    {
        [MessageHeader(Namespace = ReportService2010Namespace.Value)]
        public ServerInfoHeader ServerInfoHeader;

        [MessageBodyMember(Namespace = ReportService2010Namespace.Value, Order = 0)]
        [XmlElement(DataType = "base64Binary")]
        public byte[] Definition;

        public GetItemDefinitionResponse()
        {
        }
    }
}
