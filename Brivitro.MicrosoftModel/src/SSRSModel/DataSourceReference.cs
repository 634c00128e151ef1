using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// Points at a shared data source by its catalog path.
    /// </summary>
    [XmlType(Namespace = ReportService2010Namespace.Value)]
    public class DataSourceReference
    {
        public string Reference { get; set; }
    }
}
