/*
 * Builds a read-only display form of one custom field from a data row and its field definition.
 * The constructor pulls the raw text by field name, then formats it by field type, so Id, Name,
 * Value and Type are fixed once built.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.Helpers.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Shared.Enums;
using System;
using System.Linq;
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.CustomFields;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class CustomField : ICustomField
    {
        public int Id { get; private set; }
        public string Name { get; private set; }
        public string Value { get; private set; }
        public CustomFieldTypeEnum.CustomFieldType? Type { get; private set; }

        public CustomField(CustomFieldsData row, CustomFieldRowExtended field)
        {
            string fieldValue = row.GetField(field.FieldName);
            Id = field.CustomFieldId;
            // Title wins; Code is used only when Title is null, so an empty Title is kept.
            Name = field.Title ?? field.Code;
            // Dates are reformatted only when a format is set and the raw text parses, otherwise
            // they fall to the default branch; user fields map the raw id to a listed user's text,
            // giving "Unknown" if none matches and empty for empty input.
            Value = field.Type switch
            {
                CustomFieldTypeEnum.CustomFieldType.Date when !string.IsNullOrWhiteSpace(field.Format) && DateTime.TryParse(fieldValue, out var date) => date.ToString(CustomFieldDateHelper.CustomFieldsDateToDateMask(field.Format)),
                CustomFieldTypeEnum.CustomFieldType.User => string.IsNullOrEmpty(fieldValue) ? string.Empty : (CustomFieldRowExtended.AvailableUsers.FirstOrDefault(x => x.Id == fieldValue)?.ToString() ?? "Unknown"),
                _ => PrepareValue.ToString(fieldValue)
            };
            Type = field.Type;
        }

        /// <summary>
        /// A shallow copy is enough because every property is a value, an enum or an immutable
        /// string.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
