/*
 * XML serialization model for one connection manager element in the DTS namespace. It carries the
 * element's identifiers and name, the nested ObjectData with the connection string or FTP
 * settings, and its Property and PropertyExpression children.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Brivitro.SSISConnector.DtsxParser.XmlModels;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlRoot(Namespace = "www.microsoft.com/SqlServer/Dts", IsNullable = false)]
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class ConnectionManager
    {
        /// <summary>
        /// Bound to the xmlns namespace, so it captures the value of an xmlns:DTS declaration on
        /// the element rather than an ordinary attribute.
        /// </summary>
        [XmlAttribute(AttributeName = "DTS", Namespace = "http://www.w3.org/2000/xmlns/", Form = XmlSchemaForm.Qualified)]
        public string DTS { get; set; }

        /// <summary>
        /// RefId and DTSID are distinct identifiers of the same element, each read from its own
        /// qualified attribute.
        /// </summary>
        [XmlAttribute(AttributeName = "refId", Form = XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string RefId { get; set; }

        [XmlAttribute(AttributeName = "CreationName", Form = XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string CreationName { get; set; }

        [XmlAttribute(AttributeName = "DTSID", Form = XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string DTSID { get; set; }

        [XmlAttribute(AttributeName = "ObjectName", Form = XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string ObjectName { get; set; }

        /// <summary>
        /// The payload sits two levels deep: ObjectData, then a nested ConnectionManager element
        /// holding the actual settings.
        /// </summary>
        [XmlElement(ElementName = "ObjectData", Form = XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public ConnectionManagerObjectDataType ObjectDataType { get; set; }

        [XmlElement(ElementName = "Property")]
        public List<Property> Property { get; set; }

        [XmlElement(ElementName = "PropertyExpression")]
        public List<PropertyExpression> PropertyExpression { get; set; }
    }
}
