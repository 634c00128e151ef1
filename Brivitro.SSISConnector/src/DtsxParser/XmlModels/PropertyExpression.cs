/*
 * Maps a DTS PropertyExpression element: a qualified Name attribute, with the element text kept as
 * a raw, unevaluated Value string.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class PropertyExpression
    {
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string Name { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
