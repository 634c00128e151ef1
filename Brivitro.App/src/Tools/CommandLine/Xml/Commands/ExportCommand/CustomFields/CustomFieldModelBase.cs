/*
 * Describes one custom field of an export as an XML element with the field's ID, selection flag
 * and title as attributes. Reading uses the empty constructor.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand.CustomFields
{
    /// <summary>
    /// A custom field and whether the export shows it.
    /// </summary>
    public class CustomFieldModelBase
    {
        [XmlAttribute]
        public int CustomFieldId { get; set; }

        [XmlAttribute]
        public bool IsSelected { get; set; }

        [XmlAttribute]
        public string Title { get; set; }

        public CustomFieldModelBase()
        {
        }

        /// <summary>
        /// Builds a filled entry in code before serialization.
        /// </summary>
        public CustomFieldModelBase(int customFieldId, bool isSelected, string title)
        {
            CustomFieldId = customFieldId;
            IsSelected = isSelected;
            Title = title;
        }
    }
}
