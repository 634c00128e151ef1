/*
 * Models one property element. Its text content becomes Value, and its name, data type,
 * description and containsID flag come from attributes.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
  public class Property
  {
    /// <summary>
    /// Bound as an xs:boolean, so a missing containsID attribute reads as false.
    /// </summary>
    [XmlAttribute("containsID")]
    public bool ContainsID { get; set; }
    [XmlAttribute("dataType")]
    public string DataType { get; set; }
    [XmlAttribute("description")]
    public string Description { get; set; }
    [XmlText]
    public string Value { set; get; }

    [XmlAttribute("name")]
    public string Name { set; get; }
  }
}
