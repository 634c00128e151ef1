/*
 * Pairs a custom field with the source's extended property that feeds it. The field's ID,
 * selection flag and title are attributes, while the property name is the element's text. The
 * empty constructor is used by XmlSerializer.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ImportCommand.CustomFields
{
    /// <summary>
    /// Which extended property of the source is imported into which custom field.
    /// </summary>
    public class ExtendedPropertyModel
    {
        [XmlAttribute]
        public int CustomFieldId { get; set; }

        [XmlAttribute]
        public bool IsSelected { get; set; }

        [XmlAttribute]
        public string Title { get; set; }

        /// <summary>
        /// The text content of the element, so the name sits between the tags rather than in an
        /// attribute.
        /// </summary>
        [XmlText]
        public string ExtendedProperty { get; set; }

        public ExtendedPropertyModel()
        {
        }

        public ExtendedPropertyModel(int customFieldId, bool isSelected, string title, string extendedProperty)
        {
            CustomFieldId = customFieldId;
            IsSelected = isSelected;
            Title = title;
            ExtendedProperty = extendedProperty;
        }
    }
}
