/*
 * Maps a component output: its output columns, external metadata columns, and unqualified
 * attributes for refId, exclusion group, error-output flag, name and synchronous input.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    [XmlType(TypeName = "PipelineComponentOutputType", Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class PipelineComponentOutput
    {
        /// <summary>
        /// PipelineComponent.InitializeColumns fills ExternalId and ParentExternalId on these
        /// columns and skips the output when this is null.
        /// </summary>
        [XmlElement(ElementName = "outputColumns", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OutputColumns OutputColumns { get; set; }

        [XmlElement(ElementName = "externalMetadataColumns", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ExternalMetadataColumns ExternalMetadataColumns { get; set; }

        [XmlAttribute(AttributeName = "refId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RefId { get; set; }

        /// <summary>
        /// Read as an integer: absent gives 0 and non-numeric text makes deserialization fail.
        /// isErrorOut below is read as an XML boolean in the same way.
        /// </summary>
        [XmlAttribute(AttributeName = "exclusionGroup", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ExclusionGroup { get; set; }

        [XmlAttribute(AttributeName = "isErrorOut", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IsErrorOut { get; set; }

        [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "synchronousInputId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SynchronousInputId { get; set; }
    }
}
