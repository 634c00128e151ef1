/*
 * Writes itself as an XML comment instead of an element by implementing IXmlSerializable. WriteXml
 * emits Comment padded with spaces, and ReadXml reads nothing back.
 */
using Brivitro.Import.Tools.CommandLine.Attributes;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Common;

[XmlObjectComment]
[XmlRoot]
public class XmlCommentObject : IXmlSerializable
{
    [XmlIgnore]
    public string Comment { get; set; }
    public XmlCommentObject()
    {
    }
    public XmlCommentObject(string comment)
    {
        Comment = comment;
    }

    public XmlSchema GetSchema()
    {
        return null;
    }

    public void ReadXml(XmlReader reader)
    {
        
    }

    public void WriteXml(XmlWriter writer)
    {
        // Runs of hyphens collapse to one because XML does not allow "--" inside a comment; for
        // example, "a---b" becomes " a-b ".
        writer.WriteComment(" " + Regex.Replace(Comment,"-+","-") + " ");
    }
}
