/*
 * Pairs a CustomField with one string value. The empty constructor leaves both null for later
 * assignment.
 */
namespace Brivitro.Model.Data.CustomFields
{
    public class CustomFieldWithValue
    {
        public CustomFieldWithValue()
        {
        }

        public CustomFieldWithValue(CustomField customField, string value)
        {
            CustomField = customField;
            Value = value;
        }

        public CustomField CustomField { get; set; }
        public string Value { get; set; }
    }
}
