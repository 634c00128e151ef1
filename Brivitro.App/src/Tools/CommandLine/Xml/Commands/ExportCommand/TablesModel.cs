/*
 * Extends the base element settings with nested elements for the sub-parts of tables. All are
 * created up front.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// Tables, with their relations, keys, triggers and dependencies.
    /// </summary>
    public class TablesModel : ExportElementModel
    {
        [XmlElement]
        public ExportElementModel Relations { get; set; } = new ExportElementModel();

        [XmlElement]
        public ExportElementModel Keys { get; set; } = new ExportElementModel();

        /// <summary>
        /// Triggers have a model type of their own rather than the plain element used by the other
        /// sub-parts.
        /// </summary>
        [XmlElement]
        public TriggersModel Triggers { get; set; } = new TriggersModel();

        [XmlElement]
        public ExportElementModel Dependencies { get; set; } = new ExportElementModel();
    }
}
