/*
 * Inner ConnectionManager element of a connection manager's ObjectData, holding the connection
 * string attribute and an optional FtpConnection child; XmlSerializer leaves either null when
 * absent.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class ConnectionManagerObjectDataConnectionManagerType
    {
        [XmlAttribute(AttributeName = "ConnectionString", Form = XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string ConnectionString { get; set; }
        [XmlElement(ElementName = "FtpConnection")]
        public FtpConnection FtpConnection { get; set; }
    }
}
