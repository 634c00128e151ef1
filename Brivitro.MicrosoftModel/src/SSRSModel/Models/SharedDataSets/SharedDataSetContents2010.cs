/*
 * Reads shared dataset files in the 2010 schema namespace, changing only the root namespace.
 */
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.SharedDataSets
{
    [XmlRoot(ElementName = "SharedDataSet", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2010/01/shareddatasetdefinition")]
    public class SharedDataSetContents2010 : SharedDataSetContents
    {
     
    }
}
