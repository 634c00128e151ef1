/*
 * Extends the base element settings with four nested elements for the sub-parts of structures. All
 * are created up front, so reading an omitted element still gives default settings.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// Structures, with their relations, keys, dependencies and schema.
    /// </summary>
    public class StructuresModel : ExportElementModel
    {
        [XmlElement]
        public ExportElementModel Relations { get; set; } = new ExportElementModel();

        [XmlElement]
        public ExportElementModel Keys { get; set; } = new ExportElementModel();

        [XmlElement]
        public ExportElementModel Dependencies { get; set; } = new ExportElementModel();

        [XmlElement]
        public ExportElementModel Schema { get; set; } = new ExportElementModel();
    }
}
