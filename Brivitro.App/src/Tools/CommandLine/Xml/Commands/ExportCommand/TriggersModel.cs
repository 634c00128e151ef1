using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// Triggers of an object, with their scripts.
    /// </summary>
    public class TriggersModel : ExportElementModel
    {
        [XmlElement]
        public ExportElementModel Script { get; set; } = new ExportElementModel();
    }
}
