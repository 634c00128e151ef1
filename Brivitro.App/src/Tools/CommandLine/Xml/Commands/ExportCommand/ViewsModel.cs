using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// Views: the table parts and the view script.
    /// </summary>
    public class ViewsModel : TablesModel
    {
        [XmlElement]
        public ExportElementModel Script { get; set; } = new ExportElementModel();
    }
}
