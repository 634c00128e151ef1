using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// Marks a data source whose shared reference no longer resolves.
    /// </summary>
    [XmlType(Namespace = ReportService2010Namespace.Value)]
    public class InvalidDataSourceReference
    {
    }
}
