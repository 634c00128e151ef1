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
        [XmlElement(Order = 0)]
        public string Name { get; set; }

        [XmlElement("DataSourceDefinition", typeof(DataSourceDefinition), Order = 1)]
        [XmlElement("DataSourceReference", typeof(DataSourceReference), Order = 1)]
        [XmlElement("InvalidDataSourceReference", typeof(InvalidDataSourceReference), Order = 1)]
        public object Item { get; set; }
    }
}
