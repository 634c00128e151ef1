/*
 * Model for a PackageParameter element in the DTS namespace: qualified CreationName, DataType,
 * DTSID and ObjectName attributes kept as strings, plus a Property child.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class PackageParameter
    {
        [XmlAttribute(AttributeName = "CreationName", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string CreaionName { get; set; }

        [XmlAttribute(AttributeName = "DataType", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string DataType { get; set; }

        [XmlAttribute(AttributeName = "DTSID", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string DTSID { get; set; }

        [XmlAttribute(AttributeName = "ObjectName", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string ObjectName { get; set; }

        /// <summary>
        /// Unlike Variable, which gathers Property elements into a list, a parameter binds a single
        /// Property.
        /// </summary>
        [XmlElement(ElementName = "Property", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public Property Property { get; set; }
    }
}
