/*
 * Serializes one documentation of an export as an XML element with ID, selection flag and title
 * attributes. The empty constructor is the one XmlSerializer calls.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// A documentation the export includes.
    /// </summary>
    public class DocumentationModelBase
    {
        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public bool IsSelected { get; set; }

        [XmlAttribute]
        public string Title { get; set; }

        public DocumentationModelBase()
        {
        }

        /// <summary>
        /// Builds a filled entry in code.
        /// </summary>
        public DocumentationModelBase(int id, bool isSelected, string title)
        {
            Id = id;
            IsSelected = isSelected;
            Title = title;
        }
    }
}
