/*
 * Maps a component's connection element: refId, connectionManagerID, connectionManagerRefId,
 * description and name as unqualified strings. A connectionManagerRefId in bracketed form, such as
 * Package.ConnectionManagers[Src], is what GetConnectionWithRefId can resolve.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    [XmlType(TypeName = "PipelineComponentConnectionType", Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class PipelineComponentConnection
    {
        [XmlAttribute(AttributeName = "refId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RefID { get; set; }

        [XmlAttribute(AttributeName = "connectionManagerID", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ConnectionManagerID { get; set; }

        [XmlAttribute(AttributeName = "connectionManagerRefId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ConnectionManagerRefID { get; set; }

        [XmlAttribute(AttributeName = "description", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description { get; set; }

        [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name { get; set; }
    }
}
