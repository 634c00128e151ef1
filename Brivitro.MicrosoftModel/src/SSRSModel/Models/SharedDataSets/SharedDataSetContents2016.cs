/*
 * Reads shared dataset files in the 2016 schema namespace, changing only the root namespace.
 */
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.SharedDataSets
{
    [XmlRoot(ElementName = "SharedDataSet", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2016/01/shareddatasetdefinition")]
    public class SharedDataSetContents2016 : SharedDataSetContents
    {

    }
}
