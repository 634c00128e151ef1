using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// SOAP header the report server returns with each response, naming its version.
    /// </summary>
    [XmlType(Namespace = ReportService2010Namespace.Value)]
    [XmlRoot(Namespace = ReportService2010Namespace.Value, IsNullable = false)]
    public class ServerInfoHeader
    {
        public string ReportServerVersionNumber { get; set; }
        public string ReportServerEdition { get; set; }
        public string ReportServerVersion { get; set; }
        public string ReportServerDateTime { get; set; }
    }
}
