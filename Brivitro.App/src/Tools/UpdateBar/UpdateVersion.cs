/*
 * Holds one version entry, with Major, Minor, Build and ReleaseType, read from a Version XML
 * element through XmlSerializer. A null element yields the running program's version instead.
 */
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Brivitro.App.Tools.UpdateBar;

[System.Xml.Serialization.XmlType("Version")]
public class UpdateVersion
{
    [System.Xml.Serialization.XmlElement("Major")]
    public int Major { get; set; }
    [System.Xml.Serialization.XmlElement("Minor")]
    public int Minor { get; set; }
    [System.Xml.Serialization.XmlElement("Build")]
    public int Build { get; set; }
    [System.Xml.Serialization.XmlIgnore]
    private string releaseType = "";
    [System.Xml.Serialization.XmlElement("ReleaseType")]
    public string ReleaseType { get => releaseType; set => releaseType = value; }

    public static UpdateVersion LoadFromXElement(XElement xml)
    {
        if (xml == null)
            return new UpdateVersion()
            {
                Major = ProgramVersion.Major,
                Minor = ProgramVersion.Minor,
                Build = ProgramVersion.Build,
                ReleaseType = ProgramVersion.ReleaseType
            };
        // For example, <Version><Major>2</Major><Minor>5</Minor><Build>10</Build></Version> gives
        // 2.5.10 with an empty ReleaseType.
        XmlSerializer serializer = new XmlSerializer(typeof(UpdateVersion));
        using (var reader = xml.CreateReader())
        {
            return (UpdateVersion)serializer.Deserialize(reader);
        }
    }
}
