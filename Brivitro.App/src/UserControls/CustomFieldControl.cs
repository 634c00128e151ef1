using Brivitro.DataProcessing.CustomFields;
using DevExpress.XtraEditors;

namespace Brivitro.App.UserControls
{
    /// <summary>
    /// The editor of one custom field's value in an object's panel.
    /// </summary>
    public class CustomFieldControl : TextEdit
    {
        public CustomFieldControl(CustomFieldDefinition definition)
        {
            Definition = definition;
            Name = definition?.ColumnName;
            EditValue = definition?.FieldValue;
        }

        /// <summary>
        /// The custom field and the value it had when the editor was loaded.
        /// </summary>
        public CustomFieldDefinition Definition { get; }

        /// <summary>
        /// The field's name in the rows (e.g. "field3").
        /// </summary>
        public string FieldName => Definition?.ColumnName;

        /// <summary>
        /// The value in the editor; an empty editor gives null.
        /// </summary>
        public string Value
        {
            get
            {
                string value = EditValue?.ToString();
                return string.IsNullOrEmpty(value) ? null : value;
            }
            set => EditValue = value;
        }
    }
}
