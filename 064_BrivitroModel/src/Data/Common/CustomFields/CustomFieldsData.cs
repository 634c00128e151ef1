using Brivitro.Model.Data.Common.CustomFieldsBase;
using Brivitro.Model.Data.Common.Interfaces;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Common.CustomFields
{
    /// <summary>
    /// Custom field values of one object as text, by one-based ordinal position (field1 is
    /// position 1), together with the positions that are active.
    /// </summary>
    public class CustomFieldsData : CustomFieldsDataBase<string>, ICustomFieldsDataAccess
    {
        private Dictionary<string, Brivitro.Model.Data.CustomFields.CustomFieldWithValue> customFields;

        /// <summary>
        /// The custom fields of the object by field name ("field3"). Setting them also stores each
        /// value at its position, so GetField reads them.
        /// </summary>
        public Dictionary<string, Brivitro.Model.Data.CustomFields.CustomFieldWithValue> CustomFields
        {
            get => customFields;
            set
            {
                customFields = value;
                if (value != null)
                {
                    foreach (KeyValuePair<string, Brivitro.Model.Data.CustomFields.CustomFieldWithValue> customField in value)
                    {
                        if (IsFieldName(customField.Key))
                        {
                            SetField(customField.Key, customField.Value?.Value, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Whether the name is a custom field column name: "field" followed by its position.
        /// </summary>
        public static bool IsFieldName(string name)
        {
            return name != null && name.Length > 5 && name.StartsWith("field", System.StringComparison.OrdinalIgnoreCase)
                && int.TryParse(name.Substring(5), out _);
        }
    }
}
