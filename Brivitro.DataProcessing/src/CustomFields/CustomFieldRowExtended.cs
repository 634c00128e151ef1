/*
 * Extends a custom field row with sorted sets of allowed values and with checks that validate and
 * normalize raw values by field type. The base set is replaced by SetDefinitionValues, and a
 * separate set collects added values through the UpdateAdded methods. The getters merge both sets
 * into a copy, so the base set is not changed by reading. SetDefinitionValues must run before
 * validation of closed types or any update, since those use the base set directly.
 */
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Helpers.Consts;
using Brivitro.Helpers.CustomFields;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Brivitro.DataProcessing.CustomFields
{
    public class CustomFieldRowExtended : CustomFieldRow, IEnabledable
    {
        /// <summary>
        /// Base allowed values; it stays null until SetDefinitionValues is called.
        /// </summary>
        private SortedSet<string> definitionValues;
        private readonly SortedSet<string> addedDefinitionValues;
        /// <summary>
        /// A single static list shared by every instance and by all callers.
        /// </summary>
        private static readonly List<CustomFieldUserTypeObject> availableUsers = new List<CustomFieldUserTypeObject>();
        public static List<CustomFieldUserTypeObject> AvailableUsers => availableUsers;

        public bool IsEnabled { get; set; } = true;
        public CustomFieldRowExtended(CustomFieldObject row) : base(row)
        {
            addedDefinitionValues = new SortedSet<string>();
        }
        /// <summary>
        /// AlwaysVisible and NeverVisible take precedence. Otherwise the enabled kinds are joined
        /// in a fixed order, so table and column visibility gives "Tables/Views, Columns".
        /// </summary>
        public string VisibilityString
        {
            get
            {
                if (AlwaysVisible)
                    return "All types";
                else if (NeverVisible)
                    return "None type";
                string visibilities = string.Join(", ", new string[] {
                                    DocumentationVisibility ? "Documentations" : null,
                                    AreaVisibility ? "Areas" : null,
                                    TableVisibility ? "Tables/Views" : null,
                                    ColumnVisibility ? "Columns" : null,
                                    RelationVisibility ? "Relations" : null,
                                    KeyVisibility ? "Keys" : null,
                                    TriggerVisibility ? "Triggers" : null,
                                    ProcedureVisibility ? "Procedures/Functions" : null,
                                    ParameterVisibility ? "Parameters" : null
                                }.Where(x => x != null));
                return visibilities;
            }
        }

        public string TitleVisibilityString
        {
            get
            {
                return string.Format("{0} (visibility: {1})", Title, VisibilityString);
            }
        }

        public string TitleVisibilityDescriptionString
        {
            get
            {
                // With a description the result looks like "Owner (visibility: All types):
                // Responsible person"; without one, the colon part is left out.
                return TitleVisibilityString + (string.IsNullOrEmpty(Description) ? null : ": " + Description);
            }
        }

        public bool HasAddedDefinitionValues
        {
            get
            {
                return addedDefinitionValues?.Count > 0;
            }
        }

        public void SetDefinitionValues(IEnumerable<string> definitionValues)
        {
            // Replaces the base set rather than merging into it, and the SortedSet drops
            // duplicates.
            this.definitionValues = new SortedSet<string>(definitionValues);
        }

        /// <summary>
        /// Deletes the added definition values.
        /// </summary>
        public void ClearAddedDefinitionValues()
        {
            addedDefinitionValues.Clear();
        }

        public bool IsValueProperForDomainValuesType(string value)
        {
            // An empty or null value is always accepted, whatever the type.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            if (IsClosedDefinitionType)
            {
                if (Type == CustomFieldTypeEnum.CustomFieldType.TagList)
                {
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        // A tag list is split into separate values, and every one of them must be
                        // in the base set.
                        return BaseCustomFieldsSupport.SplitDefinitionValues(new string[] { value }).All(x => definitionValues.Contains(x));
                    }
                }
                // Other closed types compare the trimmed value, so " High " matches "High".
                return definitionValues.Contains(value?.Trim());
            }
            if (Type == CustomFieldTypeEnum.CustomFieldType.CheckboxYellowGreenRed)
            {
                // Accepts any spelling found in the yes, no or null lists once upper-cased. A
                // value in none of them falls through to the final false.
                if (CustomFieldsConsts.AcceptableCheckboxYesValues.Contains(value?.ToUpper()) || CustomFieldsConsts.AcceptableCheckboxNoValues.Contains(value?.ToUpper()) || CustomFieldsConsts.AcceptableCheckboxNullValues.Contains(value?.ToUpper()))
                {
                    return true;
                }
            }
            if (Type == CustomFieldTypeEnum.CustomFieldType.Numeric)
            {
                long result;
                // Only whole numbers within the long range pass: "42" is valid and "4.2" is not.
                if (long.TryParse(value, out result))
                {
                    return true;
                }
            }
            else if (Type == CustomFieldTypeEnum.CustomFieldType.Date)
            {
                DateTime resultDateTimeType;
                // The field's own format is tried first. The default date-time format is then
                // accepted only at exactly midnight, so a value carrying a time of day is
                // rejected.
                if (DateTime.TryParseExact(value, CustomFieldDateHelper.CustomFieldsDateToDateMask(Format), DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out resultDateTimeType))
                {
                    return true;
                }

                DateTime result;
                if (DateTime.TryParseExact(value, CustomFieldsConsts.DefaultDateTimeFormat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out result))
                {
                    // check is it not datetime
                    if (result.TimeOfDay == TimeSpan.Zero)
                    {
                        // from importing date without time is generated DateTime with time 00:00:00
                        return true;
                    }
                }
            }
            else if (Type == CustomFieldTypeEnum.CustomFieldType.ColorWithName)
            {
                // The name must match exactly, including case.
                if (CustomFieldColorTypeColors.AllColors.Select(x => x.Name).Contains(value))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the typed value to store, or null when the value does not fit the type. Unlike
        /// validation, dates must also fall between MinDate and MaxDate.
        /// </summary>
        public object GetPreparedValueForDomainValuesType(object value)
        {
            if (IsClosedDefinitionType)
            {
                // Closed types are stored as trimmed text and are not checked against the base set
                // here.
                return value?.ToString()?.Trim();
            }
            if (Type == CustomFieldTypeEnum.CustomFieldType.CheckboxYellowGreenRed)
            {
                if (CustomFieldsConsts.AcceptableCheckboxYesValues.Contains(value?.ToString()?.ToUpper()))
                {
                    return "Y";
                }
                if (CustomFieldsConsts.AcceptableCheckboxNoValues.Contains(value?.ToString()?.ToUpper()))
                {
                    return "N";
                }
                // A value from the null list, or an unknown one, is stored as null.
                return null;
            }
            if (Type == CustomFieldTypeEnum.CustomFieldType.Numeric)
            {
                long result;
                if (long.TryParse(value?.ToString(), out result))
                {
                    // Returned as a boxed long, not as the original string.
                    return result;
                }
            }
            else if (Type == CustomFieldTypeEnum.CustomFieldType.Date)
            {
                string resultString = value?.ToString();
                DateTime result;
                if (DateTime.TryParseExact(resultString, CustomFieldDateHelper.CustomFieldsDateToDateMask(Format), DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out result) && result >= CustomFieldsConsts.MinDate && result <= CustomFieldsConsts.MaxDate)
                {
                    return result;
                }
                DateTime resultDateTimeType;
                if (DateTime.TryParseExact(resultString, CustomFieldsConsts.DefaultDateTimeFormat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out resultDateTimeType) && resultDateTimeType.TimeOfDay == TimeSpan.Zero && resultDateTimeType >= CustomFieldsConsts.MinDate && resultDateTimeType <= CustomFieldsConsts.MaxDate)
                {
                    // check is it not datetime
                    return resultDateTimeType;
                }
            }
            else if (Type == CustomFieldTypeEnum.CustomFieldType.ColorWithName)
            {
                if (CustomFieldColorTypeColors.AllColors.Select(x => x.Name).Contains(value?.ToString()))
                {
                    // The original object is returned unchanged after its string form matches a
                    // color name.
                    return value;
                }
            }
            return null;
        }

        /// <summary>
        /// Use for text definition values
        /// </summary>
        public void UpdateDefinitionValues(string values)
        {
            // Open types that are not tags treat the whole input as one value; all other types go
            // through the multi-value merge.
            if (IsOpenDefinitionType && !IsTagType)
            {
                BaseCustomFieldsSupport.ConcatSingleDefinitionValue(definitionValues, values);
            }
            else
            {
                BaseCustomFieldsSupport.ConcatDefinitionValues(definitionValues, values);
            }
        }

        /// <summary>
        /// Use for enumerable definition values
        /// </summary>
        public void UpdateDefinitionValues(IEnumerable<string> values)
        {
            if (IsOpenDefinitionType && !IsTagType)
            {
                BaseCustomFieldsSupport.ConcatSingleDefinitionValues(definitionValues, values);
            }
            else
            {
                BaseCustomFieldsSupport.ConcatDefinitionValues(definitionValues, values);
            }
        }

        public void UpdateDefinitionValues(CustomFieldsData row, string columnName)
        {
            // Reads the named column from the row and merges it in as text.
            UpdateDefinitionValues(row.GetField(columnName));
        }

        public IEnumerable<string> GetDefinitionValues()
        {
            // Returns an empty array before SetDefinitionValues has run.
            if (definitionValues == null)
            {
                return Array.Empty<string>();
            }
            // Merges into a copy, so the base and added sets stay as they were.
            SortedSet<string> clone = new SortedSet<string>(definitionValues);
            BaseCustomFieldsSupport.ConcatDefinitionValues(clone, (IEnumerable<string>)addedDefinitionValues);
            return clone;
        }

        public IEnumerable<string> GetSingleDefinitionValues()
        {
            if (definitionValues == null)
            {
                return Array.Empty<string>();
            }
            SortedSet<string> clone = new SortedSet<string>(definitionValues);
            BaseCustomFieldsSupport.ConcatSingleDefinitionValues(clone, addedDefinitionValues);
            return clone;
        }

        public IEnumerable<string> GetDefinitionValues(string additionalValues, bool isSingleValue, bool addEmptyValue)
        {
            if (isSingleValue)
            {
                // A single value is passed as one item; otherwise the text is split into separate
                // values first.
                return GetDefinitionValues(new string[] { additionalValues }, addEmptyValue);
            }
            else
            {
                return GetDefinitionValues(BaseCustomFieldsSupport.SplitDefinitionValues(new string[] { additionalValues }), addEmptyValue);
            }
        }

        /// <summary>
        /// When nothing was added and no extra values are given, the base set itself is returned,
        /// not a copy, unless an empty value is requested. In the merging branch, both added and
        /// extra values are merged as single values, and an empty string is added when asked for.
        /// </summary>
        public IEnumerable<string> GetDefinitionValues(IEnumerable<string> singleAdditionalValues, bool addEmptyValue)
        {
            if (addedDefinitionValues.Count > 0 || singleAdditionalValues.Any())
            {
                List<string> validValues = new List<string>(addedDefinitionValues);
                SortedSet<string> clone = new SortedSet<string>(definitionValues);
                if (addEmptyValue)
                {
                    clone.Add(string.Empty);
                }
                if (singleAdditionalValues.Any())
                {
                    validValues.AddRange(singleAdditionalValues);
                }
                BaseCustomFieldsSupport.ConcatSingleDefinitionValues(clone, validValues);
                return clone;
            }
            else
            {
                if (addEmptyValue)
                {
                    return new SortedSet<string>(definitionValues) { string.Empty };
                }
                else
                {
                    return definitionValues;
                }
            }
        }
        
        /// <summary>
        /// The added set receives the value, with the base set passed along.
        /// </summary>
        public void UpdateAddedDefinitionSingleValue(string value)
        {
            BaseCustomFieldsSupport.ConcatSingleDefinitionValue(addedDefinitionValues, value, definitionValues);
        }

        public void UpdateAddedDefinitionValues(string values)
        {
            BaseCustomFieldsSupport.ConcatDefinitionValues(addedDefinitionValues, values, definitionValues);
        }

        public void UpdateAddedDefinitionValues(IEnumerable<string> values)
        {
            BaseCustomFieldsSupport.ConcatDefinitionValues(addedDefinitionValues, values, definitionValues);
        }
    }
}
