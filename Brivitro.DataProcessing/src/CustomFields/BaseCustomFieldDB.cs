/*
 * Turns custom field rows into the `CustomField` objects that the command layer stores, and passes
 * custom field reads and writes to the `CommandsSetBase` given to the constructor. When a field's
 * open-definition flag differs from the stored row, `GeneralTypeChange` is set on the converted
 * field: `ToChoice`, `Tag` or `ToNormal`, the last two depending on whether the type is `Tags`.
 * `GetPreparedCustomFields` builds the array that `UpdateCustomFields` sends in one call, with the
 * fields to keep followed by those flagged for deletion. The class also builds unique field codes
 * from titles, splits or trims values before storing them, and holds a fixed catalogue of
 * suggested fields built in the constructor.
 */
using static Brivitro.Data.Base.Commands.Parameters.Delegates.ProgressSupport;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Commands;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Brivitro.DataProcessing.CustomFields
{
    /// <summary>
    /// Every instance method reads or writes through the protected `commands` set. The static
    /// conversion helpers need no instance.
    /// </summary>
    public class BaseCustomFieldDB
    {
        #region Suggested fields
        /// <summary>
        /// A plain property bag for one catalogue entry. All visibility flags default to false, so
        /// an entry lists only the object kinds it applies to.
        /// </summary>
        public class SuggestedCustomField
        {
            public String Title { get; set; }
            public CustomFieldTypeEnum.CustomFieldType Type { get; set; }
            public String Definition { get; set; }
            public Boolean IsHiddenOnSuggestedList { get; set; } = false;
            public Boolean IsOverridingNormalField { get; set; } = false;
            public Boolean TableVisibility { get; set; } = false;
            public Boolean ProcedureVisibility { get; set; } = false;
            public Boolean ColumnVisibility { get; set; } = false;
            public Boolean RelationVisibility { get; set; } = false;
            public Boolean KeyVisibility { get; set; } = false;
            public Boolean TriggerVisibility { get; set; } = false;
            public Boolean ParameterVisibility { get; set; } = false;
            public Boolean AreaVisibility { get; set; } = false;
            public Boolean DocumentationVisibility { get; set; } = false;
            public Boolean TermVisibility { get; set; } = false;
            public Boolean LookupVisibility { get; set; } = false;
            public Boolean LookupValueVisibility { get; set; } = false;
            public Boolean ReportVisibility { get; set; } = false;
            public Boolean DomainVisibility { get; set; } = false;
            public Boolean ColumnLineageVisibility { get; set; } = false;
            public int? CustomFieldClassId { get; set; }
            public String CustomFieldClassName { get; set; }
            public String Format { get; set; }
        }
        /// <summary>
        /// Assigned once, in the constructor, so each instance holds its own catalogue. The private
        /// setter keeps callers from replacing it.
        /// </summary>
        public IEnumerable<SuggestedCustomField> SuggestedCustomFields { get; private set; }
        /// <summary>
        /// Builds the catalogue in a fixed order. Entries with `IsHiddenOnSuggestedList` set come
        /// after the visible ones. "Title" is the only entry with `IsOverridingNormalField` true,
        /// and every one of its visibility flags is false. No entry sets `RelationVisibility`,
        /// `KeyVisibility`, `ColumnLineageVisibility` or `Format`, so these stay at their defaults.
        /// </summary>
        private void SetSuggestedCustomFields()
        {
            // Each `CustomFieldClassId` is always paired with the same `CustomFieldClassName` in
            // this list, for example 8 with "Mapping". Keep the pairs consistent when adding
            // entries.
            SuggestedCustomFields = new SuggestedCustomField[]
            {
                new SuggestedCustomField() { Title = "Format", Type = CustomFieldTypeEnum.CustomFieldType.Text, IsOverridingNormalField = false,
                    ColumnVisibility = true, ParameterVisibility = true,
                    CustomFieldClassId = 7, CustomFieldClassName = "Format"
                },
                new SuggestedCustomField() { Title = "Sample values", Type = CustomFieldTypeEnum.CustomFieldType.Text, IsOverridingNormalField = false,
                    ColumnVisibility = true, ParameterVisibility = true, 
                    CustomFieldClassId = 7, CustomFieldClassName = "Format" 
                },
                new SuggestedCustomField() { Title = "Sensitive data", Definition = "Non-sensitive data, Sensitive data, Highly sensitive data", Type = CustomFieldTypeEnum.CustomFieldType.Choice, IsOverridingNormalField = false,
                    TableVisibility = true, ColumnVisibility = true, TermVisibility = true, LookupVisibility = true, ReportVisibility = true, 
                    CustomFieldClassId = 5, CustomFieldClassName = "Classification" 
                },
                new SuggestedCustomField() { Title = "Status", Definition = "Active, Planned, Proposed, Deprecated, Deleted, Canceled, Unknown", Type = CustomFieldTypeEnum.CustomFieldType.Choice, IsOverridingNormalField = false,
                    TableVisibility = true, ProcedureVisibility = true, ColumnVisibility = true, ParameterVisibility = true, TriggerVisibility = true,
                    TermVisibility = true, LookupVisibility = true, LookupValueVisibility = true, ReportVisibility = true, 
                    CustomFieldClassId = 3, CustomFieldClassName = "Status" 
                },
                new SuggestedCustomField() { Title = "Owner", Type = CustomFieldTypeEnum.CustomFieldType.User, IsOverridingNormalField = false,
                    TableVisibility = true, ColumnVisibility = true, AreaVisibility = true, DocumentationVisibility = true, 
                    TermVisibility = true, LookupVisibility = true, LookupValueVisibility = true, ReportVisibility = true, DomainVisibility = true,
                    CustomFieldClassId = 4, CustomFieldClassName = "Role" 
                },
                new SuggestedCustomField() { Title = "Data Steward", Type = CustomFieldTypeEnum.CustomFieldType.User, IsOverridingNormalField = false,
                    TableVisibility = true, ColumnVisibility = true, AreaVisibility = true, DocumentationVisibility = true, 
                    TermVisibility = true, LookupVisibility = true, LookupValueVisibility = true, ReportVisibility = true, DomainVisibility = true,
                    CustomFieldClassId = 4, CustomFieldClassName = "Role" 
                },
                new SuggestedCustomField() { Title = "Data Custodian", Type = CustomFieldTypeEnum.CustomFieldType.User, IsOverridingNormalField = false,
                    TableVisibility = true, ColumnVisibility = true, AreaVisibility = true, DocumentationVisibility = true, 
                    TermVisibility = true, LookupVisibility = true, LookupValueVisibility = true, ReportVisibility = true, DomainVisibility = true,
                    CustomFieldClassId = 4, CustomFieldClassName = "Role" 
                },
                new SuggestedCustomField() { Title = "Source system", Type = CustomFieldTypeEnum.CustomFieldType.Text, IsOverridingNormalField = false,
                    TableVisibility = true, ColumnVisibility = true, LookupVisibility = true, ReportVisibility = true, 
                    CustomFieldClassId = 8, CustomFieldClassName = "Mapping" 
                },
                new SuggestedCustomField() { Title = "Source table", Type = CustomFieldTypeEnum.CustomFieldType.Text, IsOverridingNormalField = false,
                    TableVisibility = true, ColumnVisibility = true, LookupVisibility = true, ReportVisibility = true, 
                    CustomFieldClassId = 8, CustomFieldClassName = "Mapping" 
                },
                new SuggestedCustomField() { Title = "Source column", Type = CustomFieldTypeEnum.CustomFieldType.Text, IsOverridingNormalField = false,
                    ColumnVisibility = true, LookupVisibility = true, 
                    CustomFieldClassId = 8, CustomFieldClassName = "Mapping" 
                },
                new SuggestedCustomField() { Title = "Transformation", Type = CustomFieldTypeEnum.CustomFieldType.Text, IsOverridingNormalField = false,
                    ColumnVisibility = true,
                    CustomFieldClassId = 8, CustomFieldClassName = "Mapping" 
                },
                new SuggestedCustomField() { Title = "Label", Type = CustomFieldTypeEnum.CustomFieldType.Text, IsHiddenOnSuggestedList = true, IsOverridingNormalField = false,
                    ColumnVisibility = true, ParameterVisibility = true, LookupVisibility = true, LookupValueVisibility = true,
                    CustomFieldClassId = 2, CustomFieldClassName = "Label" 
                },
                new SuggestedCustomField() { Title = "Author", Type = CustomFieldTypeEnum.CustomFieldType.Choice, IsHiddenOnSuggestedList = true, IsOverridingNormalField = false,
                    DocumentationVisibility = true, AreaVisibility = true, TableVisibility = true, ProcedureVisibility = true, TriggerVisibility = true,
                    ColumnVisibility = true, LookupVisibility = true, LookupValueVisibility = true, ReportVisibility = true, DomainVisibility = true,
                    CustomFieldClassId = 4, CustomFieldClassName = "Role" 
                },
                new SuggestedCustomField() { Title = "Expert", Type = CustomFieldTypeEnum.CustomFieldType.Choice, IsHiddenOnSuggestedList = true, IsOverridingNormalField = false,
                    DocumentationVisibility = true, AreaVisibility = true, TableVisibility = true, ColumnVisibility = true, TermVisibility = true, LookupVisibility = true,
                    LookupValueVisibility = true, ReportVisibility = true, DomainVisibility = true,
                    CustomFieldClassId = 4, CustomFieldClassName = "Role" 
                },
                new SuggestedCustomField() { Title = "Form", Type = CustomFieldTypeEnum.CustomFieldType.Text, IsHiddenOnSuggestedList = true, IsOverridingNormalField = false,
                    TableVisibility = true, ProcedureVisibility = true, ColumnVisibility = true, ParameterVisibility = true, LookupVisibility = true, ReportVisibility = true,
                    CustomFieldClassId = 8, CustomFieldClassName = "Mapping" 
                },
                new SuggestedCustomField() { Title = "Form field", Type = CustomFieldTypeEnum.CustomFieldType.Text, IsHiddenOnSuggestedList = true, IsOverridingNormalField = false,
                    ColumnVisibility = true, ParameterVisibility = true, LookupVisibility = true,
                    CustomFieldClassId = 8, CustomFieldClassName = "Mapping" 
                },
                new SuggestedCustomField() { Title = "Class", Type = CustomFieldTypeEnum.CustomFieldType.Text, IsHiddenOnSuggestedList = true, IsOverridingNormalField = false,
                    TableVisibility = true, LookupVisibility = true, ReportVisibility = true,
                    CustomFieldClassId = 8, CustomFieldClassName = "Mapping" 
                },
                new SuggestedCustomField() { Title = "Class property", Type = CustomFieldTypeEnum.CustomFieldType.Text, IsHiddenOnSuggestedList = true, IsOverridingNormalField = false,
                    ColumnVisibility = true, LookupVisibility = true,
                    CustomFieldClassId = 8, CustomFieldClassName = "Mapping" 
                },
                new SuggestedCustomField() { Title = "Encrypted", Type = CustomFieldTypeEnum.CustomFieldType.Boolean, IsHiddenOnSuggestedList = true, IsOverridingNormalField = false,
                    TableVisibility = true, ColumnVisibility = true, LookupVisibility = true, ReportVisibility = true,
                    CustomFieldClassId = 9, CustomFieldClassName = "Other" 
                },
                new SuggestedCustomField() { Title = "Also known as",  Type = CustomFieldTypeEnum.CustomFieldType.Text, IsHiddenOnSuggestedList = true, IsOverridingNormalField = false,
                    TermVisibility = true, LookupVisibility = true,
                    CustomFieldClassId = 2, CustomFieldClassName = "Label" 
                },
                new SuggestedCustomField() { Title = "Title",  Type = CustomFieldTypeEnum.CustomFieldType.Text, IsHiddenOnSuggestedList = true, IsOverridingNormalField = true,
                    TableVisibility = false, ProcedureVisibility = false, ColumnVisibility = false, ParameterVisibility = false, TriggerVisibility = false,
                    TermVisibility = false, ReportVisibility = false,
                    CustomFieldClassId = 2, CustomFieldClassName = "Label" 
                },
            };
        }
        #endregion

        /// <summary>
        /// Marks every given row as an open-type change, whatever its `IsOpenDefinitionType` says.
        /// `Tags` rows get `Tag` and all other types get `ToNormal`. None are flagged for deletion.
        /// An empty input gives an empty list, and a null input throws at the `foreach`.
        /// </summary>
        public static List<CustomField> GetConvertedCustomFieldWithOpenGeneralTypeChange(IEnumerable<CustomFieldRow> openTypeCustomFields)
        {
            List<CustomField> forms = new();
            foreach (var type in openTypeCustomFields)
            {
                // Conversion leaves `GeneralTypeChange` at its default, so it must be set
                // afterwards, as here.
                CustomField form = ConvertToCustomField(type, false);
                if (type.Type == CustomFieldTypeEnum.CustomFieldType.Tags)
                {
                    form.GeneralTypeChange = CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.Tag;
                }
                else
                {
                    form.GeneralTypeChange = CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.ToNormal;
                }
                forms.Add(form);
            }
            return forms;
        }

        /// <summary>
        /// Shared by all instance methods. It is set only by the constructor.
        /// </summary>
        protected CommandsSetBase commands;

        /// <summary>
        /// The catalogue is built here, so `SuggestedCustomFields` is ready as soon as the object
        /// exists.
        /// </summary>
        public BaseCustomFieldDB(CommandsSetBase commands)
        {
            this.commands = commands;
            SetSuggestedCustomFields();
        }
        /// <summary>
        /// Converts with `toRemove` false and without any `GeneralTypeChange`, then returns
        /// whatever id the insert command reports. A null transaction is passed through as is.
        /// </summary>
        public int? InsertCustomField(CustomFieldRow customField, DbTransaction transaction = null)
        {
            return commands.Manipulation.CustomFields.InsertCustomField(ConvertToCustomField(customField, false), transaction);
        }

        #region Update Custom Fields
        /// <summary>
        /// Returns true whenever the command returns. The command's result is not inspected, and
        /// exceptions reach the caller. The array usually comes from `GetPreparedCustomFields`, so
        /// one call covers inserts, updates and deletions.
        /// </summary>
        public bool UpdateCustomFields(CustomField[] convertedCustomFields, bool rebuildDictionaryIfNecessary, UpdateProgress updateProgress, DbTransaction transaction = null)
        {
            this.commands.Manipulation.CustomFields.InsertOrUpdateOrDeleteCustomFields(convertedCustomFields, rebuildDictionaryIfNecessary, updateProgress, transaction);
            return true;
        }
        #endregion

        #region GENERIC
        /// <summary>
        /// Converts the edited fields normally and the removed ones with `IsToDelete` set. For each
        /// edited field that already has an id, it compares the open-definition flag of the stored
        /// row with that of the incoming row. Example: stored id 12 is open and incoming id 12 is
        /// not, which gives `ToChoice`. Stored closed and incoming open gives `Tag` for `Tags`,
        /// otherwise `ToNormal`. If the flag is the same on both sides, no change is set.
        /// </summary>
        public CustomField[] GetPreparedCustomFields(IEnumerable<CustomFieldRow> fields, IEnumerable<CustomFieldRow> fieldsToRemove, IEnumerable<CustomFieldRow> dbCustomFields)
        {
            CustomField[] convertedCustomFields = ConvertToCustomFields(fields, false);
            CustomField[] fieldsConvertedToRemove = ConvertToCustomFields(fieldsToRemove, true);
            // A `CustomFieldId` of 0 is a field not yet stored, so there is nothing to compare it
            // with. Such fields keep the default change value.
            foreach (var convertedCustomField in convertedCustomFields.Where(x => x.CustomFieldId != 0))
            {
                // Ids missing from `dbCustomFields` are left unmarked. Each lookup scans the whole
                // sequence, so the cost grows with the product of the two counts.
                var dbCustomField = dbCustomFields.FirstOrDefault(x => x.CustomFieldId == convertedCustomField.CustomFieldId);
                if (dbCustomField != null)
                {
                    // Reads the source row again, because its `IsOpenDefinitionType` and `Type`
                    // are compared here. If ids repeat in `fields`, the first match is used.
                    var customField = fields.FirstOrDefault(x => x.CustomFieldId == convertedCustomField.CustomFieldId);
                    if (customField != null)
                    {
                        if (dbCustomField.IsOpenDefinitionType && !customField.IsOpenDefinitionType)
                        {
                            convertedCustomField.GeneralTypeChange = CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.ToChoice;
                        }
                        else if (!dbCustomField.IsOpenDefinitionType && customField.IsOpenDefinitionType)
                        {
                            if (customField.Type == CustomFieldTypeEnum.CustomFieldType.Tags)
                            {
                                convertedCustomField.GeneralTypeChange = CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.Tag;
                            }
                            else
                            {
                                convertedCustomField.GeneralTypeChange = CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.ToNormal;
                            }
                        }
                    }
                }
            }
            // The kept fields come first and the deletions come last, and the array is created
            // eagerly.
            return convertedCustomFields.Concat(fieldsConvertedToRemove).ToArray();
        }

        /// <summary>
        /// Virtual, so derived classes can change how fields are loaded. This version passes the
        /// limit through with an empty int array, `true` and a null transaction.
        /// </summary>
        public virtual List<CustomFieldObject> GetCustomFields(int? customFieldsLimit = null, bool? forceJoin = false)
        {
            return this.commands.Select.CustomFields.GetCustomFields(customFieldsLimit, Array.Empty<int>(), true, null);
        }

        /// <summary>
        /// Like the other simple readers below, this passes a null transaction to the select
        /// command.
        /// </summary>
        public List<string> GetCustomFieldDistinctValues(int customFieldId)
        {
            return this.commands.Select.CustomFields.GetCustomFieldDistinctValues(customFieldId, null);
        }

        public List<CustomFieldClassObject> GetCustomFieldClasses()
        {
            return this.commands.Select.CustomFields.GetCustomFieldClasses(null);
        }

        public List<CustomFieldUserTypeObject> GetUsersForUserCustomField()
        {
            return this.commands.Select.CustomFields.GetUsersForUserCustomField(null);
        }
        /// <summary>
        /// Lowercases the title with the current culture and replaces spaces with underscores.
        /// Example: "Data Steward" becomes "data_steward". If that is taken it becomes
        /// "data_steward_1", then "_2", and so on. Only spaces are replaced. A null title gives a
        /// null code, which is returned only if no existing row has a null code.
        /// </summary>
        public string GenerateCustomFieldCode(string title, IEnumerable<CustomFieldRow> existingFields)
        {
            string code = title?.ToLower()?.Replace(' ', '_');
            return IsFieldCodeUnique(code, existingFields) ? code : GetNextCustomFieldCode(code, existingFields);
        }

        private bool IsFieldCodeUnique(string fieldCode, IEnumerable<CustomFieldRow> existingFields)
        {
            // Uses ordinal, case-sensitive string equality, so "Data_Steward" does not collide
            // with "data_steward". The whole sequence is enumerated again on each call.
            return !existingFields.Select(x => x.Code).Contains(fieldCode);
        }

        private string GetNextCustomFieldCode(string code, IEnumerable<CustomFieldRow> existingFields)
        {
            // Suffixes start at 1 and rise until one is free. Example: with "status" and
            // "status_1" taken, the loop checks "_1", moves on, and returns "status_2". A null
            // code is joined as an empty string, which gives "_1".
            int counter = 1;
            while (!IsFieldCodeUnique(code + "_" + counter, existingFields)) ++counter;
            return code + "_" + counter;
        }
        #endregion

        #region CONVERSION
        /// <summary>
        /// Copies the row's values one to one. `Type` is turned into its string form and `toRemove`
        /// goes into `IsToDelete`. `GeneralTypeChange` is not set here, and callers decide it. A
        /// null row throws.
        /// </summary>
        public static CustomField ConvertToCustomField(CustomFieldRow field, bool toRemove)
        {
            return new CustomField
            {
                CustomFieldId = field.CustomFieldId,
                OrdinalPosition = field.OrdinalPosition,
                FieldName = field.FieldName,
                Title = field.Title,
                Code = field.Code,
                Description = field.Description,
                TableVisibility = field.TableVisibility,
                ProcedureVisibility = field.ProcedureVisibility,
                ColumnVisibility = field.ColumnVisibility,
                RelationVisibility = field.RelationVisibility,
                KeyVisibility = field.KeyVisibility,
                TriggerVisibility = field.TriggerVisibility,
                ParameterVisibility = field.ParameterVisibility,
                AreaVisibility = field.AreaVisibility,
                DocumentationVisibility = field.DocumentationVisibility,
                TermVisibility = field.TermVisibility,
                LookupVisibility = field.LookupVisibility,
                LookupValueVisibility = field.LookupValueVisibility,
                ReportVisibility = field.ReportVisibility,
                DomainVisibility = field.DomainVisibility,
                ColumnLineageVisibility = field.ColumnLineageVisibility,
                Type = CustomFieldTypeEnum.TypeToString(field.Type),
                Definition = field.Definition,
                CustomFieldClassId = field.CustomFieldClassId,
                CustomFieldClassName = field.CustomFieldClassName,
                IsToDelete = toRemove,
                Pinned = field.Pinned,
                IsOverridingNormalField = field.IsOverridingNormalField
            };
        }

        /// <summary>
        /// Applies the same `toRemove` flag to every row and builds the array eagerly, so later
        /// changes to the source do not affect the result.
        /// </summary>
        public static CustomField[] ConvertToCustomFields(IEnumerable<CustomFieldRow> fields, bool toRemove)
        {
            return fields.Select(x => ConvertToCustomField(x, toRemove)).ToArray();
        }
        #endregion

        #region Custom field values
        /// <summary>
        /// An open-definition field that is not a tag field stores its whole value as one trimmed
        /// entry. Choice and tag fields are split into separate values by `SplitDefinitionValues`.
        /// The object type is passed to the command in its string form, with no transaction.
        /// </summary>
        public void UpdateCustomFieldValues(SharedObjectTypeEnum.ObjectType objectType, int objectId, CustomFieldDefinition customFieldDefinition)
        {
            IEnumerable<string> values;
            if (customFieldDefinition.CustomField.IsOpenDefinitionType && !customFieldDefinition.CustomField.IsTagType)
            {
                // Stays a one-element array even when `FieldValue` is null, in which case the
                // element itself is null.
                values = new[] { customFieldDefinition.FieldValue?.Trim() };
            }
            else
            {
                values = BaseCustomFieldsSupport.SplitDefinitionValues(new string[] { customFieldDefinition.FieldValue });
            }

            this.commands.Manipulation.CustomFields.UpdateCustomFieldValues(customFieldDefinition.CustomField.CustomFieldId, SharedObjectTypeEnum.TypeToString(objectType), objectId, values, null);
        }

        public void InsertCustomFieldValues(int customFieldId, SharedObjectTypeEnum.ObjectType objectType, (int ObjectId, string Value)[] values)
        {
            // Returns early for null or empty input, so the insert command is never called with
            // nothing to write.
            if (values is null || values.Length == 0)
            {
                return;
            }
            // Each tuple pairs one object id with its value for the same field and object type.
            this.commands.Manipulation.CustomFields.InsertCustomFieldValue(customFieldId, SharedObjectTypeEnum.TypeToString(objectType), values, null);
        }

        public void DeleteCustomFieldObjectsValuesByIds(int customFieldId, SharedObjectTypeEnum.ObjectType objectType, IEnumerable<int> objectsIds)
        {
            // A null or empty id sequence makes this a no-op. `Count()` enumerates the sequence
            // once here, and it is enumerated again when the ids are wrapped.
            if (objectsIds is null || objectsIds.Count() <= 0)
            {
                return;
            }
            // Each id is wrapped in an `ObjectId` before it is passed to the delete command.
            this.commands.Manipulation.CustomFields.DeleteCustomFieldObjectsValuesByIds(customFieldId, SharedObjectTypeEnum.TypeToString(objectType), objectsIds.Select(x => new ObjectId(x)).ToArray(), null);
        }
        #endregion

        /// <summary>
        /// Pairs the converted field with its raw value. Unlike
        /// `GetConvertedCustomFieldWithOpenGeneralTypeChange`, this sets `GeneralTypeChange` only
        /// when the row is open-definition. Closed fields keep the default.
        /// </summary>
        public static CustomFieldWithValue GetCustomFieldWithValue(CustomFieldRow customField, string value)
        {
            CustomFieldWithValue customFieldWithValue = new CustomFieldWithValue(ConvertToCustomField(customField, false), value);
            if (customField.IsOpenDefinitionType)
            {
                if (customField.Type == CustomFieldTypeEnum.CustomFieldType.Tags)
                {
                    customFieldWithValue.CustomField.GeneralTypeChange = CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.Tag;
                }
                else
                {
                    customFieldWithValue.CustomField.GeneralTypeChange = CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.ToNormal;
                }
            }
            return customFieldWithValue;
        }
    }
}
