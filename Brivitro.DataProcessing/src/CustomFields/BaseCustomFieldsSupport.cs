/*
 * Keeps a list of custom field definitions in Fields and provides lookups, comma-list value
 * normalisation, XML definition export and field activation over that list. Only derived classes
 * can set Fields, and the base LoadCustomFields and LoadDistinctValues do nothing, so a subclass
 * must fill Fields before most lookups run; LINQ calls on a null Fields throw. Values are split on
 * commas, emptied entries dropped and each item trimmed, then rejoined with ", ".
 * PrepareCustomFieldValue chooses the joining style by field type, and the Concat helpers merge
 * values into sorted, duplicate-free sets.
 */
using Brivitro.Data.Base.Commands.Results.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Brivitro.DataProcessing.CustomFields
{
    public class BaseCustomFieldsSupport
    {
        /// <summary>
        /// Splitting uses only the comma; the space in the join separator below is removed by
        /// trimming, so a joined string splits back into the same items.
        /// </summary>
        protected static string[] listSeparators = new string[] { "," };
        /// <summary>
        /// Used only to build the join separator ", ", never for splitting.
        /// </summary>
        private static readonly char[] listSeparatorsForString = new char[] { ',', ' ' };
        public List<CustomFieldRowExtended> Fields { get; protected set; }

        public virtual void LoadCustomFields(int customFieldsLimit, IEnumerable<int> idsToLoad = null)
        {
        }

        /// <summary>
        /// Fields are loaded first so that LoadDistinctValues, always called here with a null
        /// object type, runs against the freshly loaded list.
        /// </summary>
        public void LoadCustomFields(int customFieldsLimit, bool loadDefinitionValues, IEnumerable<int> idsToLoad = null)
        {
            this.LoadCustomFields(customFieldsLimit, idsToLoad);
            if (loadDefinitionValues)
            {
                this.LoadDistinctValues(null);
            }
        }

        public CustomFieldRowExtended GetField(string fieldName)
        {
            // Matches either name form; if several fields match, the first in list order wins.
            return (Fields.FirstOrDefault(x => x.FieldName == fieldName || x.FieldPropertyName == fieldName));
        }

        public CustomFieldRowExtended GetField(int index)
        {
            // The expected name is recomputed from the index for every element; null is returned
            // when no field carries that name.
            return Fields.FirstOrDefault(x =>
                x.FieldName == CustomFieldDefinition.GetFieldName(index));
        }

        public int? GetOrdinalPosition(int index)
        {
            // Null both when no field matches the index and when the matching field has no ordinal
            // position.
            return this.GetField(index)?.OrdinalPosition;
        }

        public CustomFieldRowExtended GetFieldById(int id)
        {
            return Fields.FirstOrDefault(x => x.CustomFieldId == id);
        }

        public IEnumerable<int> GetFieldByCode(string code)
        {
            // Lazily evaluated, so the ids reflect Fields at enumeration time; an unknown code
            // yields an empty sequence.
            return Fields.Where(x => x.Code == code).Select(x => x.CustomFieldId);
        }

        public virtual void LoadDistinctValues(SharedObjectTypeEnum.ObjectType? objectType)
        {

        }

        public static string GetValuesString(string value)
        {

            // A null value comes back as null. Otherwise "b, a ,b" splits to b, a, b; Distinct
            // keeps first occurrences, giving "b, a". The comparison is case-sensitive.
            return (value != null ? string.Join(new string(listSeparatorsForString), SplitDefinitionValues(value)?.Distinct()) : value);
        }

        /// <summary>
        /// With order set, "b, a ,b" becomes "a, b"; without it the result equals GetValuesString.
        /// </summary>
        public static string GetUniqueValuesString(string value, bool order = false)
        {
            if (value != null)
            {
                var values = SplitDefinitionValues(value)?.Distinct();
                if (order)
                    values = values?.OrderBy(x => x);
                return string.Join(new string(listSeparatorsForString), values);
            }
            return value;
        }

        /// <summary>
        /// Splits values by the list separator, skipping empty entries and trimming each item.
        /// For example splitting ",, test   ,   other" returns 2 items: "test", "other"
        /// </summary>
        public static IEnumerable<string> SplitDefinitionValues(IEnumerable<string> joinedValues)
        {
            // A null sequence yields null. Null or empty elements are skipped, each element is
            // split on commas with empty pieces removed, and every piece is trimmed.
            return (joinedValues?.Where(x => !string.IsNullOrEmpty(x)))?
                .SelectMany(x => x?.Split(listSeparators, System.StringSplitOptions.RemoveEmptyEntries))?
                .Select(x => x?.Trim());
        }

        /// <summary>
        /// Splits values by the list separator, skipping empty entries and trimming each item.
        /// For example splitting ",, test   ,   other" returns 2 items: "test", "other"
        /// </summary>
        public static IEnumerable<string> SplitDefinitionValues(params string[] joinedValues)
        {
            // A null array yields null; each non-empty entry is trimmed here and then split by the
            // sequence overload.
            return SplitDefinitionValues((joinedValues?.Where(x => !string.IsNullOrEmpty(x)))?.Select(x => x.Trim())?.AsEnumerable());
        }

        public static void ConcatDefinitionValues(SortedSet<string> definitionValues, string additionalValues)
        {
            // The SortedSet removes duplicates and keeps the items sorted whatever order they
            // arrive in.
            definitionValues.AddRange(SplitDefinitionValues(additionalValues));
        }

        public static void ConcatDefinitionValues(SortedSet<string> definitionValues, string additionalValues, SortedSet<string> exceptList)
        {
            // exceptList must not be null, because Except throws on a null second sequence.
            definitionValues.AddRange(SplitDefinitionValues(additionalValues).Except(exceptList));
        }

        public static void ConcatDefinitionValues(SortedSet<string> definitionValues, IEnumerable<string> additionalValues)
        {
            // Count() enumerates the input once before the split enumerates it again, so a lazy
            // source is evaluated twice.
            if (additionalValues != null && additionalValues.Count() > 0)
                definitionValues.AddRange(SplitDefinitionValues(additionalValues));
        }

        public static void ConcatDefinitionValues(SortedSet<string> definitionValues, IEnumerable<string> additionalValues, SortedSet<string> exceptList)
        {
            if (additionalValues != null && additionalValues.Count() > 0)
                definitionValues.AddRange(SplitDefinitionValues(additionalValues).Except(exceptList));
        }

        public static void ConcatSingleDefinitionValue(SortedSet<string> definitionValues, string additionalValue)
        {
            // The value is trimmed but not split, so "a,b" is stored as one entry.
            if (!string.IsNullOrEmpty(additionalValue))
                definitionValues.Add(additionalValue.Trim());
        }

        public static void ConcatSingleDefinitionValue(SortedSet<string> definitionValues, string additionalValue, SortedSet<string> exceptList)
        {
            additionalValue = additionalValue?.Trim();
            // Unlike the split variant, a null exceptList does not throw; the value is simply not
            // added.
            if (!string.IsNullOrEmpty(additionalValue) && exceptList != null && !exceptList.Contains(additionalValue))
                definitionValues.Add(additionalValue);
        }

        public static void ConcatSingleDefinitionValues(SortedSet<string> definitionValues, IEnumerable<string> additionalValues)
        {
            // Entries are trimmed but not split; a whitespace-only entry passes the filter and is
            // added as an empty string.
            var toConcat = (additionalValues?.Where(x => !string.IsNullOrEmpty(x))?.Select(x => x.Trim()));

            if (toConcat != null && toConcat.Any())
                definitionValues.AddRange(toConcat);
        }

        public static string PrepareCustomFieldValue(CustomFieldRowExtended customField, string customFieldValue)
        {
            // Values of non-definition fields, including null, are returned unchanged.
            if (customField.IsDefinitionType)
            {
                // A null value becomes "", which splits to nothing and is returned as "".
                var stringValue = (customFieldValue ?? string.Empty).ToString();
                if (!CustomFieldTypeEnum.IsTagType(customField.Type))
                {
                    // Plain Definition fields get distinct, sorted items; tag types and other
                    // definition types get distinct items in their original order.
                    if (customField.Type == CustomFieldTypeEnum.CustomFieldType.Definition)
                        return GetUniqueValuesString(stringValue, true);
                    else
                        return GetValuesString(stringValue);
                }
                else
                    return GetUniqueValuesString(stringValue);
            }

            return customFieldValue;
        }

        public XElement GetCustomFieldsDefinitionXElement(IEnumerable<CustomFieldRowExtended> customFieldsDefinitions)
        {
            // Builds CustomFields, then Definition, then one CustomField per definition holding
            // its Title and Description; a null sequence gives an empty Definition element.
            return new XElement("CustomFields",
                new XElement("Definition",
                    customFieldsDefinitions?.Select(x =>
                        new XElement("CustomField",
                            new XElement("Title", x.Title),
                            new XElement("Description", x.Description)))));
        }

        public XElement GetCustomFieldsDefinitionXElement(SharedObjectTypeEnum.ObjectType? objectType)
        {
            // Lists the visible fields ordered by OrdinalPosition and then by Title.
            var rows = Fields.Where(x => x.IsFieldVisible(objectType, true)).OrderBy(x => x.OrdinalPosition).ThenBy(x => x.Title);
            return GetCustomFieldsDefinitionXElement(rows);
        }

        public XElement GetCustomFieldsDefinitionXElement(SharedObjectTypeEnum.ObjectType? objectType, IEnumerable<ISupportsCustomFields> rows, bool anyMustHaveValue = true)
        {
            var usedCustomFields = GetCustomFieldsDefinition(objectType, rows, anyMustHaveValue);
            return GetCustomFieldsDefinitionXElement(usedCustomFields);
        }

        public IEnumerable<CustomFieldRowExtended> GetCustomFieldsDefinition(SharedObjectTypeEnum.ObjectType? objectType, IEnumerable<ISupportsCustomFields> rows, bool anyMustHaveValue = true)
        {
            // When anyMustHaveValue is true, a field is kept only if at least one row has a
            // non-empty value for its id; null rows then exclude every field. When it is false,
            // rows are ignored.
            return Fields.Where(x => x.IsFieldVisible(objectType, true) && (!anyMustHaveValue || rows?.Any(y => y.CustomFields != null && !y.CustomFields.IsCustomFieldNullOrEmpty(x.CustomFieldId)) == true))
                .OrderBy(x => x.OrdinalPosition).ThenBy(x => x.Title);
        }

        public List<CustomFieldRowExtended> GetVisibleFields(SharedObjectTypeEnum.ObjectType? objectType)
        {
            // Passes false as the visibility flag, unlike the export methods, and returns a new
            // list.
            if (objectType.HasValue)
                return Fields?.Where(x => x.IsFieldVisible(objectType, false)).ToList();

            // Without an object type, the Fields instance itself is returned, so changes to the
            // result change Fields.
            return Fields;
        }

        public IEnumerable<int> GetOnlyFieldIds()
        {
            // Yields each field's ColumnIndex, not its CustomFieldId, once per field in list
            // order.
            return Fields.Select(x => x.ColumnIndex);
        }

        public IEnumerable<SynchronizeCustomFieldData> GetCustomFieldSynchronizationData(bool hasImportUsingCustomFields = true)
        {
            // The empty collection expression means callers never receive null.
            if (!hasImportUsingCustomFields)
                return [];

            // Materialised at once, so later changes to Fields do not affect the result.
            return Fields.Select(obj => new SynchronizeCustomFieldData(obj.Title, obj.FieldName, obj.ColumnIndex, obj.IsOverridingNormalField)).ToList();
        }

        public Dictionary<int,string> GetFieldsColumnIndexesAndFieldTitles()
        {
            // Only the first field in each ColumnIndexInArray group supplies the title; if that
            // title is empty, the index is dropped even when a later field in the group has a
            // title.
            return Fields
                .GroupBy(field => field.ColumnIndexInArray)
                .Select(group => new { Key = group.Key, Value = group.FirstOrDefault()?.Title })
                .Where(item => !string.IsNullOrEmpty(item.Value))
                .ToDictionary(item => item.Key, item => item.Value);
        }

        /// <summary>
        /// Method helps to determine which fields are visible and setting them as active.
        /// Fields collection may contain a higher number of elements than the active fields.
        /// This applies to applications like InternalEditor, CentralCli, PublicApiCli, etc
        /// </summary>
        /// <param name="objectType">Object type for which the fields should be considered</param>
        /// <param name="data">Fields may be stored as CustomFieldsData or CustomFieldsDataBase</param>
        public void SetCustomFieldsAsActive(SharedObjectTypeEnum.ObjectType? objectType, Brivitro.Data.Base.Commands.Results.Base.CustomFieldsData data)
        {
            // With a null object type, every field in Fields is activated.
            foreach (var field in GetVisibleFields(objectType))
            {
                data.SetFieldAsActive(field.FieldName);
            }
        }

        public void SetCustomFieldsAsActive(SharedObjectTypeEnum.ObjectType? objectType, Brivitro.Model.Data.Common.CustomFields.CustomFieldsData data)
        {
            foreach (var field in GetVisibleFields(objectType))
            {
                ((Brivitro.Model.Data.Common.CustomFieldsBase.CustomFieldsDataBase<string>)data).SetFieldAsActive(field.FieldName);
            }
        }

        public void SelectAll()
        {
            // A null Fields is ignored rather than throwing.
            Fields?.ForEach(x => x.IsSelected = true);
        }

        public void UnselectAll()
        {
            Fields?.ForEach(x => x.IsSelected = false);
        }
    }
}
