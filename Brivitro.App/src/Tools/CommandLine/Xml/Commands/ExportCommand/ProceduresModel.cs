using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// Procedures or functions, with their dependencies and scripts.
    /// </summary>
    public class ProceduresModel : ExportElementModel
    {
        [XmlElement]
        public ExportElementModel Dependencies { get; set; } = new ExportElementModel();

        [XmlElement]
        public ExportElementModel Script { get; set; } = new ExportElementModel();
    }
}
