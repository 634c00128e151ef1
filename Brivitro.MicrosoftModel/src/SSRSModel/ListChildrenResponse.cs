using System.ServiceModel;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// SOAP response of the ReportService2010 ListChildren operation: the items under a folder.
    /// </summary>
    [MessageContract(WrapperName = "ListChildrenResponse", WrapperNamespace = ReportService2010Namespace.Value, IsWrapped = true)]
    public class ListChildrenResponse
    {
        [MessageHeader(Namespace = ReportService2010Namespace.Value)]
        public ServerInfoHeader ServerInfoHeader;

        [MessageBodyMember(Namespace = ReportService2010Namespace.Value, Order = 0)]
        [XmlArrayItem(IsNullable = false)]
        public CatalogItem[] CatalogItems;

        public ListChildrenResponse()
        {
        }
    }
}
