/*
 * Reads a Versions XML document into a list of UpdateVersion entries, one per Version child,
 * through XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Linq;

namespace Brivitro.App.Tools.UpdateBar;

[System.Xml.Serialization.XmlRoot("Versions")]
public class Versions
{
    [System.Xml.Serialization.XmlElement("Version")]
    public List<UpdateVersion> VersionList { get; set; } = new List<UpdateVersion>();

    public static Versions LoadFromXml(XDocument xml)
    {
        XmlSerializer deserializer = new System.Xml.Serialization.XmlSerializer(typeof(Versions));
        // Reads from the root element, which must be named Versions or deserialization throws.
        using (var reader = xml.Root.CreateReader())
        {
            return (Versions)deserializer.Deserialize(reader);
        }
    }
}
