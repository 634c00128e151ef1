/*
 * Maps the FTP task's object data: ConnectionName, TaskLocalPath and TaskRemotePath are
 * unqualified string attributes, the last two bound to LocalPath and RemotePath.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    [XmlType(TypeName = "ftpObjectDataType", Namespace = "www.microsoft.com/sqlserver/dts/tasks/ftptask")]
    public class FtpTask
    {
        [XmlAttribute(AttributeName = "ConnectionName", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ConnectionName { get; set; }

        [XmlAttribute(AttributeName = "TaskLocalPath", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LocalPath { get; set; }

        [XmlAttribute(AttributeName = "TaskRemotePath", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RemotePath { get; set; }
    }
}
