/*
 * XML shape of a driver metadata file: a driver root element with name and version child elements.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Drivers.ODBC.Repositories
{
    [XmlRoot("driver")]
    public class DriverMetaFileXml
    {
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("version")]
        public string Version { get; set; }

        public DriverMetaFileXml() { }
    }
}
