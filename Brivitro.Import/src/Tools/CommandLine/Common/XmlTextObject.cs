/*
 * Holds a string written as element text, plus an IsEncrypted attribute that says whether Value
 * has to be decrypted before use.
 */
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Common;

public class XmlTextObject
{
    [XmlText]
    public string Value { get; set; }
    [XmlAttribute]
    public bool IsEncrypted { get; set; }

    public XmlTextObject()
    { }
    public XmlTextObject(string value, bool isEncrypted)
    {
        Value = value;
        IsEncrypted = isEncrypted;
    }
}
