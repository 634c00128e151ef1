/*
 * Binds the Report root element of a second RDL schema namespace to ReportContents, so either
 * schema deserializes.
 */
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.Reports
{
    [XmlRoot(ElementName = "Report", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2016/01/reportdefinition")]
    public class ReportContents2016 : ReportContents
    {
    }
}
