/*
 * Model of the FtpConnection element inside connection manager data, reading the server name and
 * user name attributes plus any Property children.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class FtpConnection
    {
        [XmlAttribute(Form = XmlSchemaForm.Qualified)]
        public string ServerName { get; set; }
        [XmlAttribute(Form = XmlSchemaForm.Qualified)]
        public string ServerUserName { get; set; }
        [XmlElement(ElementName = "Property")]
        public List<Property> Property { get; set; }
    }
}
