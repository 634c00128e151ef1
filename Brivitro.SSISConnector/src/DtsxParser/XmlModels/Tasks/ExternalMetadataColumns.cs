/*
 * Container for an externalMetadataColumns element: each unqualified externalMetadataColumn child
 * is added to one list, and isUsed is kept as raw text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    [XmlType(TypeName = "PipelineComponentExternalMetadataColumnsType", Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class ExternalMetadataColumns
    {
        [XmlElement(ElementName = "externalMetadataColumn", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<ExternalMetadataColumn> ExternalMetadataColumn { get; set; }

        [XmlAttribute(AttributeName = "isUsed")]
        public string IsUsed { get; set; }
    }
}
