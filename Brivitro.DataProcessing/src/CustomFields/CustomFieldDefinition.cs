/*
 * Pairs a custom field with its current text value and derives a display text, an XML element and
 * the list of values to store. FieldValueFormatted formats date fields with the field's format
 * mask and replaces user ids with the matching entry from the available users. In all other cases
 * it returns the raw value. GetValuesForUpdate turns one field value into the separate values that
 * the container's save methods pass to their insert delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brivitro.Helpers.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;

namespace Brivitro.DataProcessing.CustomFields
{
    public class CustomFieldDefinition
    {
        public const string FIELD_NAME_PREFIX = "field";

        public CustomFieldDefinition(CustomFieldRowExtended customField, string fieldValue)
        {
            this.CustomField = customField;
            this.FieldValue = fieldValue;
        }

        public CustomFieldRowExtended CustomField { get; set; }

        public string FieldValue { get; set; }

        /// <summary>
        /// The name of the custom field's column (e.g. field1); null without a custom field.
        /// </summary>
        public string ColumnName => CustomField?.FieldName;

        public string FieldValueFormatted
        {
            get
            {
                // A definition with no CustomField, or a field of any other type, falls through to
                // the raw value.
                switch (CustomField?.Type)
                {
                    case CustomFieldTypeEnum.CustomFieldType.DateTime:
                    {
                        // A value that does not parse as a date, including null, is returned
                        // unchanged.
                        if (DateTime.TryParse(FieldValue ?? "", out var dateTime))
                        {
                            return dateTime.ToString(CustomFieldDateHelper.CustomFieldsDateToDateMask(CustomField.Format));
                        }
                        break;
                    }
                    case CustomFieldTypeEnum.CustomFieldType.User:
                    {
                        // A user id with no match in AvailableUsers is shown as "Unknown", while
                        // an empty value is returned as it is.
                        if (!string.IsNullOrEmpty(FieldValue))
                        {
                            var value =
                                CustomFieldRowExtended.AvailableUsers.FirstOrDefault(x => x.Id == FieldValue)
                                    ?.ToString();
                            if (value != null)
                                return value;
                            else
                                return "Unknown";
                        }
                        break;
                    }
                }

                return FieldValue;
            }
            
            set { FieldValue = value; }
        }

        public bool IsNullOrEmpty => String.IsNullOrEmpty(FieldValue);

        public int? OrdinalPosition => CustomField?.OrdinalPosition;

        /// <summary>
        /// Example: index 3 gives "field3".
        /// </summary>
        public static string GetFieldName(int index)
        {
            return FIELD_NAME_PREFIX + index.ToString();
        }

        public XElement XElementValue
        {
            get
            {
                if (this.CustomField != null)
                {
                    return new XElement("CustomField", new XElement("Type", CustomFieldTypeEnum.TypeToString(this.CustomField.Type)), new XElement("Title", this.CustomField.Title),
                        new XElement("Description", this.CustomField.Description), new XElement("Value", FieldValue));
                }
                
                // Without a custom field, only an empty CustomField element is produced.
                return new XElement("CustomField");
            }
        }

        public IEnumerable<string> GetValuesForUpdate()
        {
            IEnumerable<string> values;
            // Requires CustomField to be set. An open field that is not a tag keeps its whole
            // trimmed value as one entry, while every other field, tags included, is split by
            // SplitDefinitionValues.
            if (CustomField.IsOpenDefinitionType && !CustomField.IsTagType)
            {
                values = new[] {FieldValue?.Trim()};
            }
            else
            {
                values = BaseCustomFieldsSupport.SplitDefinitionValues(FieldValue);
            }

            // Empty entries are dropped, and a null result from splitting stays null, which the
            // save methods treat as having no values.
            return values?.Where(x => !string.IsNullOrEmpty(x));
        }
    }
}
