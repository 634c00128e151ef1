using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// Connection settings of a data source: the data extension (provider) and its connection string.
    /// </summary>
    [XmlType(Namespace = ReportService2010Namespace.Value)]
    public class DataSourceDefinition
    {
        public string Extension { get; set; }
        public string ConnectString { get; set; }
        public bool UseOriginalConnectString { get; set; }
        public bool OriginalConnectStringExpressionBased { get; set; }
        public string UserName { get; set; }
        public bool Enabled { get; set; }
    }
}
