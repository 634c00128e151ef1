using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.Reports
{
    /// <summary>
    /// A data source of a report definition: either its own connection properties or a reference
    /// to a shared data source.
    /// </summary>
    public class DataSource
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
        [XmlElement(ElementName = "ConnectionProperties")]
        public ConnectionProperties ConnectionProperties { get; set; }
        [XmlElement(ElementName = "DataSourceReference")]
        public string DataSourceReference { get; set; }
        [XmlElement(ElementName = "DataSourceID", Namespace = "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner")]
        public string DataSourceId { get; set; }
    }
}
