/*
 * Each flag is written as its own child element holding true or false. An element missing from the
 * file leaves its flag false.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// Which standard fields an HTML export shows.
    /// </summary>
    public class FieldsModel
    {
        [XmlElement]
        public bool Description { get; set; }

        [XmlElement]
        public bool Title { get; set; }

        [XmlElement]
        public bool DataType { get; set; }

        [XmlElement]
        public bool Nullable { get; set; }

        [XmlElement]
        public bool Identity { get; set; }

        [XmlElement]
        public bool DefaultComputed { get; set; }
    }
}
