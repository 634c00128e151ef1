/*
 * Maps a DTS Variable element: repeated Property and PropertyExpression children in lists,
 * qualified CreationName, DTSID, Namespace and ObjectName attributes, and a VariableValue child.
 * Property and PropertyExpression appear bare with no wrapper element, so each repeated element
 * adds one list entry.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class Variable
    {
        [XmlElement(ElementName = "Property")]
        public List<Property> Properties { get; set; }

        [XmlElement(ElementName = "PropertyExpression")]
        public List<PropertyExpression> PropertyExpressions { get; set; }

        [XmlAttribute(AttributeName = "CreationName", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string CreaionName { get; set; }

        [XmlAttribute(AttributeName = "DTSID", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string DTSID { get; set; }

        [XmlAttribute(AttributeName = "Namespace", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string Namespace { get; set; }

        [XmlAttribute(AttributeName = "ObjectName", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string ObjectName { get; set; }

        [XmlElement(ElementName = "VariableValue", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public VariableValue VariableValue { get; set; }
    }
}
