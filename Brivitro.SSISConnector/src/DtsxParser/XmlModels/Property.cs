/*
 * A DTS Property element: a qualified Name attribute beside the DataType and text Value inherited
 * from PropertyElementBaseType.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlType(AnonymousType = true, Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class Property : PropertyElementBaseType
    {
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string Name { get; set; }
    }
}
