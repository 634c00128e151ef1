using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// The documentation itself, with its database and host names.
    /// </summary>
    public class DocumentationObjectTypeModel : ExportElementModel
    {
        [XmlElement]
        public ExportElementModel DatabaseName { get; set; } = new ExportElementModel();

        [XmlElement]
        public ExportElementModel HostName { get; set; } = new ExportElementModel();
    }
}
