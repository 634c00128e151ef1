/*
 * Serializer model of a shared dataset definition with no root namespace. Subclasses add the
 * namespace for each schema version. This Query is separate from the report Query class.
 */
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.SharedDataSets
{
    [XmlRoot(ElementName = "SharedDataSet")]
    public class SharedDataSetContents
    {
        [XmlElement(ElementName = "ReportServerUrl")]
        public string ReportServerUrl { get; set; }
        [XmlElement(ElementName = "DataSet")]
        public DataSet DataSet { get; set; }
    }

    public class Query
    {
        [XmlElement(ElementName = "DataSourceReference")]
        public string DataSourceReference { get; set; }
        [XmlElement(ElementName = "CommandText")]
        public string CommandText { get; set; }
    }
}
