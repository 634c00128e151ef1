using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml
{
    /// <summary>
    /// Version 1 of the .brivitrocmd format.
    /// </summary>
    [XmlRoot(nameof(BrivitroCommandsVersion1))]
    public class BrivitroCommandsVersion1 : BrivitroCommandsBase
    {
    }
}
