using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface ICustomFieldsDataAccess
    {
        Dictionary<string, CustomFieldWithValue> CustomFields { get; set; }

        /// <summary>
        /// Value of the custom field with the given field name (for example "field3"); null when the
        /// object has no such field.
        /// </summary>
        string GetField(string fieldName)
            => fieldName != null && CustomFields != null && CustomFields.TryGetValue(fieldName, out CustomFieldWithValue field)
                ? field?.Value
                : null;

        /// <summary>
        /// Replaces the custom fields of the object.
        /// </summary>
        void SetCustomFields(Dictionary<string, CustomFieldWithValue> customFields)
        {
            CustomFields = customFields;
        }
    }
}
