/*
 * Declares the WCF service contract for the ReportService2010 operations the connector calls. Each
 * operation is asynchronous and takes one request message contract. Each returns a matching
 * response message. The configuration name lets an endpoint in configuration be bound to this
 * contract.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// The ReportService2010 SOAP operations the connector calls.
    /// </summary>
    [ServiceContract(Namespace = ReportService2010Namespace.Value, ConfigurationName = "ReportingService2010Soap")]
    public interface ReportingService2010Soap
    {
        /// <summary>
        /// Every action is the service namespace plus "/" and the operation name. ReplyAction "*"
        /// accepts any reply action. XmlSerializerFormat with SupportFaults makes the XmlSerializer
        /// handle both messages and SOAP faults.
        /// </summary>
        [OperationContract(Action = ReportService2010Namespace.Value + "/ListChildren", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<ListChildrenResponse> ListChildrenAsync(ListChildrenRequest request);

        [OperationContract(Action = ReportService2010Namespace.Value + "/GetDataSourceContents", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<GetDataSourceContentsResponse> GetDataSourceContentsAsync(GetDataSourceContentsRequest request);

        [OperationContract(Action = ReportService2010Namespace.Value + "/GetItemDataSources", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<GetItemDataSourcesResponse> GetItemDataSourcesAsync(GetItemDataSourcesRequest request);

        [OperationContract(Action = ReportService2010Namespace.Value + "/GetItemDefinition", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<GetItemDefinitionResponse> GetItemDefinitionAsync(GetItemDefinitionRequest request);

        [OperationContract(Action = ReportService2010Namespace.Value + "/GetPermissions", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<GetPermissionsResponse> GetPermissionsAsync(GetPermissionsRequest request);
    }
}
