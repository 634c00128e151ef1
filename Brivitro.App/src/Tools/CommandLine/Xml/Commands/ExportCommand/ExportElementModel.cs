using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// One part of the documentation an export can include or leave out.
    /// </summary>
    public class ExportElementModel
    {
        [XmlAttribute]
        public bool Export { get; set; }
    }
}
