/*
 * Common shape for DTS property elements: a qualified integer DataType attribute and the element
 * text as Value.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class PropertyElementBaseType
    {
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public int DataType { get; set; }

        /// <summary>
        /// Follows XmlSerializer's Specified convention: stays false when DataType is absent,
        /// telling that apart from a DataType of 0.
        /// </summary>
        [XmlIgnore]
        public bool DataTypeSpecified { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
