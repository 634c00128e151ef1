using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import.Interfaces;

namespace Brivitro.App.Tools.CustomFields
{
    /// <summary>
    /// A custom field of the repository offered for import, with the source's extended property
    /// (or comment property) whose values are read into it, and whether it is chosen.
    /// </summary>
    public class DocumentationCustomFieldRow : IDocumentationCustomFieldRow
    {
        public DocumentationCustomFieldRow(CustomFieldRowExtended customField, string extendedProperty = null, bool isSelected = false)
        {
            CustomField = customField;
            ExtendedProperty = extendedProperty;
            IsSelected = isSelected;
        }

        public CustomFieldRowExtended CustomField { get; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// Name of the source's property read into the field; empty when none is mapped.
        /// </summary>
        public string ExtendedProperty { get; set; }

        public int CustomFieldId => CustomField?.CustomFieldId ?? 0;

        public int OrdinalPosition => CustomField?.OrdinalPosition ?? 0;

        public string FieldName => CustomField?.FieldName;

        public string Title => CustomField?.Title;

        /// <summary>
        /// The property name as it goes into the source queries: without surrounding white space
        /// and with single quotes doubled, so it stands inside a quoted literal.
        /// </summary>
        public string ExtendedPropertyForQueries => ExtendedProperty?.Trim().Replace("'", "''");
    }
}
