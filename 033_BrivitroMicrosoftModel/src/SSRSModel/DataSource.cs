using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// A data source of a catalog item: Item is its own definition (embedded), a reference to a
    /// shared data source, or an invalid reference.
    /// </summary>
    [XmlType(Namespace = ReportService2010Namespace.Value)]
    public class DataSource
    {
        [XmlElement("DataSourceDefinition", typeof(DataSourceDefinition))]
        [XmlElement("DataSourceReference", typeof(DataSourceReference))]
        [XmlElement("InvalidDataSourceReference", typeof(InvalidDataSourceReference))]
        public object Item { get; set; }

        [XmlAttribute]
        public string Name { get; set; }
    }
}
