/*
 * Serializes one domain of an export as attributes on a single XML element; Type is kept as free
 * text. The empty constructor serves deserialization.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// A domain the export includes.
    /// </summary>
    public class DomainModel
    {
        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public bool IsSelected { get; set; }

        [XmlAttribute]
        public string Title { get; set; }

        [XmlAttribute]
        public string Type { get; set; }

        public DomainModel()
        {
        }

        /// <summary>
        /// Builds a filled entry in code.
        /// </summary>
        public DomainModel(int id, bool isSelected, string title, string type)
        {
            Id = id;
            IsSelected = isSelected;
            Title = title;
            Type = type;
        }
    }
}
