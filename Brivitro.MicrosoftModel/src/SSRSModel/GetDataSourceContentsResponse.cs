using System.ServiceModel;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// SOAP response of the ReportService2010 GetDataSourceContents operation: the definition of a shared data source.
    /// </summary>
    [MessageContract(WrapperName = "GetDataSourceContentsResponse", WrapperNamespace = ReportService2010Namespace.Value, IsWrapped = true)]
    public class GetDataSourceContentsResponse
    {
        [MessageHeader(Namespace = ReportService2010Namespace.Value)]
        public ServerInfoHeader ServerInfoHeader;

        [MessageBodyMember(Namespace = ReportService2010Namespace.Value, Order = 0)]
        public DataSourceDefinition Definition;

        public GetDataSourceContentsResponse()
        {
        }
    }
}
