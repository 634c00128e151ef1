/*
 * Maps a connection manager's ObjectData element, whose single ConnectionManager child carries the
 * settings; the property stays null when that child is missing.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Brivitro.SSISConnector.DtsxParser.XmlModels;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class ConnectionManagerObjectDataType
    {
        [XmlElement(ElementName = "ConnectionManager", Form = XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public ConnectionManagerObjectDataConnectionManagerType ConnectionManager { get; set; }
    }
}
