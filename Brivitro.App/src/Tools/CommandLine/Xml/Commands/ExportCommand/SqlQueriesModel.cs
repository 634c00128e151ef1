/*
 * Extends the base element settings with four nested elements for the sub-parts of SQL queries.
 * Each is created at construction, so none is null unless a setter replaces it.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// SQL queries, with their relations, keys, dependencies and scripts.
    /// </summary>
    public class SqlQueriesModel : ExportElementModel
    {
        [XmlElement]
        public ExportElementModel Relations { get; set; } = new ExportElementModel();

        [XmlElement]
        public ExportElementModel Keys { get; set; } = new ExportElementModel();

        [XmlElement]
        public ExportElementModel Dependencies { get; set; } = new ExportElementModel();

        [XmlElement]
        public ExportElementModel Script { get; set; } = new ExportElementModel();
    }
}
