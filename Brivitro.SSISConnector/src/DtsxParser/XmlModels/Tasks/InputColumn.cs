/*
 * Models one inputColumn element for XmlSerializer, reading its identifiers, cached type, name and
 * length from unqualified attributes and its nested properties into a list. Equality and hashing
 * depend only on RefId, so sets and dictionary keys treat columns sharing a refId as the same
 * column, whatever their other fields hold.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
  public class InputColumn
  {
    [XmlAttribute(AttributeName="refId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string RefId { get; set; }
    
    [XmlAttribute(AttributeName="cachedDataType", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CachedDataType { get; set; }
    
    [XmlAttribute(AttributeName="lineageId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string LineageId { get; set; }
    
    //input column name
    [XmlAttribute(AttributeName="cachedName", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CachedName { get; set; }
    
    [XmlAttribute(AttributeName="externalMetadataColumnId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ExternalMetadataColumnId { get; set; }
    
    /// <summary>
    /// Parsed as an integer, so a missing cachedLength attribute leaves 0.
    /// </summary>
    [XmlAttribute(AttributeName="cachedLength", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int CachedLength { get; set; }

    /// <summary>
    /// These four carry no XML attribute, so XmlSerializer maps each to a child element with the
    /// property's own name rather than to an attribute.
    /// </summary>
    public string DestName { get; set; }
    public string ExternalInputName {get;set;}
    public string ExternalOutputName { get; set; }
    public string ParentExternalId {get;set;}
    /// <summary>
    /// Reads the properties wrapper element and collects each property child inside it into this
    /// list.
    /// </summary>
    [XmlArray("properties", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [XmlArrayItem("property", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<Property> Properties {get;set;}

    /// <summary>
    /// Compares only RefId, using ordinal string equality. Two columns with refId "A" but different
    /// cachedName values count as equal, and a non-InputColumn argument gives false.
    /// </summary>
    public override bool Equals(object obj) {
      InputColumn p = (obj as InputColumn);
      return p != null && this.RefId.Equals(p.RefId);
    }
    
    /// <summary>
    /// Hashes RefId alone, which keeps it consistent with Equals: equal columns always produce the
    /// same hash.
    /// </summary>
    public override int GetHashCode() {
      return RefId.GetHashCode();
    }
  }
}
