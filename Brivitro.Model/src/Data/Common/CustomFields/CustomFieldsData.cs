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
        /// The custom fields to read with the object (by their column names); null reads every
        /// field1 ... fieldN column.
        /// </summary>
        public IEnumerable<Brivitro.Model.Data.CustomFields.SynchronizeCustomFieldData> ObjectsToLoadCustomFields { get; set; }

        /// <summary>
        /// Reads the custom field values of the reader's current row: the listed custom fields from
        /// the columns of their field names, or, without a list, every field1 ... fieldN column.
        /// </summary>
        public virtual void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            for (int i = 0; i < dbDataReader.FieldCount; i++)
            {
                string name = dbDataReader.GetName(i);
                object value = dbDataReader.GetValue(i);
                string text = value == null || value is System.DBNull ? null : System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                if (ObjectsToLoadCustomFields != null)
                {
                    foreach (var field in ObjectsToLoadCustomFields)
                    {
                        if (field != null && string.Equals(field.FieldName, name, System.StringComparison.OrdinalIgnoreCase))
                        {
                            SetFieldByOrdinalPosition(field.ColumnIndex, text);
                        }
                    }
                }
                else if (IsFieldName(name))
                {
                    SetField(name, text, true);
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
