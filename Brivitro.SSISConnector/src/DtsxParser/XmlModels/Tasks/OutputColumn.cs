/*
 * Models one outputColumn element for XmlSerializer, reading its identifiers, data type, name and
 * flags from unqualified attributes and its nested properties into a list. Like InputColumn,
 * equality and hashing use only RefId.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
  [XmlType(TypeName = "PipelineComponentOutputColumnType", Namespace = "www.microsoft.com/SqlServer/Dts")]
  public class OutputColumn{
    [XmlAttribute(AttributeName="refId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string RefId { get; set; }
    
    [XmlAttribute(AttributeName="dataType", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string DataType { get; set; }
    
    [XmlAttribute(AttributeName="lineageId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string LineageId { get; set; }
    
    //output column name
    [XmlAttribute(AttributeName="name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Name { get; set; }
    
    /// <summary>
    /// Parsed as an integer, so the attribute must be numeric text, and a missing one leaves 0.
    /// </summary>
    [XmlAttribute(AttributeName="specialFlags", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int SpecialFlags {get;set;}
    
    [XmlAttribute(AttributeName="externalMetadataColumnId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ExternalMetadataColumnId { get; set; }
    
    /// <summary>
    /// These five have no XML attribute, so XmlSerializer maps each to a child element named after
    /// the property.
    /// </summary>
    public string DestName { get; set; }
    public string ExternalInputName {get;set;}
    public string ExternalOutputName { get; set; }
    public string ExternalId {get;set;}
    public string ParentExternalId {get;set;}

    /// <summary>
    /// Reads the properties wrapper element, with one Property object for each property child.
    /// </summary>
    [XmlArray("properties", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [XmlArrayItem("property", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<Property> Properties {get;set;}
    
    /// <summary>
    /// Equal when the other object is an OutputColumn with the same RefId by ordinal comparison.
    /// Name, DataType and the other fields are ignored, and a non-OutputColumn argument gives
    /// false.
    /// </summary>
    public override bool Equals(object obj) {
      OutputColumn p = (obj as OutputColumn);
      return p != null && this.RefId.Equals(p.RefId);
    }
    
    /// <summary>
    /// Uses the RefId hash so that it agrees with Equals in hashed collections.
    /// </summary>
    public override int GetHashCode() {
      return RefId.GetHashCode();
    }
  }
}
