/*
 * Maps a component input: its external metadata columns, its input columns, and unqualified
 * attributes for refId, error and truncation handling, side effects, name and description.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    [XmlType(TypeName = "PipelineComponentInputType", Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class PipelineComponentInput
    {
        [XmlElement(ElementName = "externalMetadataColumns", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ExternalMetadataColumns ExternalMetadataColumns { get; set; }

        /// <summary>
        /// PipelineComponent.InitializeColumns sets ParentExternalId on these columns; when
        /// inputColumns is missing this stays null and that step skips the input.
        /// </summary>
        [XmlElement(ElementName = "inputColumns", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public InputColumns InputColumns { get; set; }

        [XmlAttribute(AttributeName = "refId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RefId { get; set; }

        [XmlAttribute(AttributeName = "errorOrTruncationOperation", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ErrorOrTruncationOperation { get; set; }

        [XmlAttribute(AttributeName = "errorRowDisposition", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ErrorRowDisposition { get; set; }

        /// <summary>
        /// Read as an XML boolean (true, false, 1 or 0); an absent attribute leaves false, and any
        /// other text makes deserialization fail.
        /// </summary>
        [XmlAttribute(AttributeName = "hasSideEffects", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool HasSideEffects { get; set; }

        [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "description", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description { get; set; }
    }
}
