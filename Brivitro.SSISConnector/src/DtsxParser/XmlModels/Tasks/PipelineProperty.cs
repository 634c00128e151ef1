/*
 * Maps one component property element: unqualified id, name, dataType and description attributes,
 * with the element text as Value. DataType stays text, so Value is never converted to the type it
 * names.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    [XmlType(TypeName = "PipelinePropertType", Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class PipelineProperty
    {
        [XmlAttribute(AttributeName = "id", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ID { get; set; }

        [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "dataType", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DataType { get; set; }

        [XmlAttribute(AttributeName = "description", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
