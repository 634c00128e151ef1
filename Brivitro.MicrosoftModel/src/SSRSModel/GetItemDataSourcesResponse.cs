using System.ServiceModel;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// SOAP response of the ReportService2010 GetItemDataSources operation: the data sources an item uses.
    /// </summary>
    [MessageContract(WrapperName = "GetItemDataSourcesResponse", WrapperNamespace = ReportService2010Namespace.Value, IsWrapped = true)]
    public class GetItemDataSourcesResponse
    {
        [MessageHeader(Namespace = ReportService2010Namespace.Value)]
        public ServerInfoHeader ServerInfoHeader;

        [MessageBodyMember(Namespace = ReportService2010Namespace.Value, Order = 0)]
        [XmlArrayItem(IsNullable = false)]
        public DataSource[] DataSources;

        public GetItemDataSourcesResponse()
        {
        }
    }
}
