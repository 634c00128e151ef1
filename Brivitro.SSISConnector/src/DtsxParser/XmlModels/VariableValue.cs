/*
 * A Variable's value: a qualified DataType attribute kept as a string, with the element text as an
 * unconverted Value.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class VariableValue
    {
        [XmlAttribute(AttributeName = "DataType", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string DataType { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
