using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// SOAP header of every ReportService2010 call; left empty, the call runs as the authenticated
    /// user.
    /// </summary>
    [XmlType(Namespace = ReportService2010Namespace.Value)]
    [XmlRoot(Namespace = ReportService2010Namespace.Value, IsNullable = false)]
    public class TrustedUserHeader
    {
        public string UserName { get; set; }

        [XmlElement(DataType = "base64Binary")]
        public byte[] UserToken { get; set; }
    }
}
