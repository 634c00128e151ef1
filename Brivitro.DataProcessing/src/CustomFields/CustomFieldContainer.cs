/*
 * Wraps the custom field definitions for one object type and optional object id, built from the
 * field list in CustomFields and given values read from a data source or left empty. Callers set
 * the type and id, call one RetrieveCustomFields overload to fill CustomFieldsData, and then read,
 * set, filter or format values. Until that call has run, most lookups return null or an empty
 * result. GetCustomFieldsString joins the visible fields that have values, each formatted by the
 * optional FormatCustomField delegate or as "Title: value". The static save methods gather the
 * values of open-definition fields across many containers, group them by custom field id and hand
 * them to caller-supplied delete and insert delegates.
 */
using Brivitro.DataProcessing;
using System;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using Brivitro.DataProcessing.Classes;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Data.Base.Commands.Results.Base;


namespace Brivitro.DataProcessing.CustomFields
{
    public partial class CustomFieldContainer
    {
        /// <summary>
        /// The grouped SaveValuesForDefinition calls this with one custom field id, an object type
        /// and the distinct ids of the objects whose values are about to be replaced by the insert
        /// delegate.
        /// </summary>
        public delegate void DeleteCustomFieldObjectsValuesDelegate(int customFieldId, SharedObjectTypeEnum.ObjectType objectType, IEnumerable<int> objectsIds);

        /// <summary>
        /// Receives the field title and its formatted value, both non-empty, and returns the text
        /// used for that field in GetCustomFieldsString.
        /// </summary>
        public delegate string FormatCustomFieldDelegate(string fieldTitle, string fieldVelue);

        /// <summary>
        /// values holds (object id, value) pairs for one custom field and one object type; it can
        /// be empty when no object has a value left after filtering.
        /// </summary>
        public delegate void InsertCustomFieldValuesDelegate(int customFieldId, SharedObjectTypeEnum.ObjectType objectType, (int, string)[] values);

        /// <summary>
        /// UpdateCustomFieldDefinitionValues calls this once for each visible open-definition field
        /// of a container, passing the container's own type and id.
        /// </summary>
        public delegate void UpdateCustomFieldValuesDelegate(SharedObjectTypeEnum.ObjectType objectType, int objectId, CustomFieldDefinition customFieldDefinition);

        /// <summary>
        /// Zero counts as unset: UpdateCustomFieldDefinitionValues and the grouped
        /// SaveValuesForDefinition skip containers whose type is 0.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ObjectType { get; private set; }

        /// <summary>
        /// Null and 0 both mean the object has no id yet, and the guarded save paths skip such
        /// containers. InsertValuesForDefinition reads Value without that check, so the containers
        /// passed to it need an id.
        /// </summary>
        public int? ObjectId { get; private set; }

        /// <summary>
        /// After RetrieveCustomFields this holds one entry per field of CustomFields, in the same
        /// order. It is null before that call, and also null when CustomFields is null.
        /// </summary>
        public CustomFieldDefinition[] CustomFieldsData { get; set; }

        public BaseCustomFieldsSupport CustomFields { get; set; }

        public FormatCustomFieldDelegate FormatCustomField { get; set; }

        /// <summary>
        /// GetValidFields passes this to IsFieldVisible, while the save paths always pass false
        /// instead.
        /// </summary>
        public bool AreFieldsVisibleIfSelectedOnly { get; set; } = true;

        /// <summary>
        /// GetCustomFieldsString places this between the formatted field strings.
        /// </summary>
        public string CustomFieldsStringValuesSeparator { get; set; } = Environment.NewLine;

        /// <summary>
        /// With this constructor ObjectType keeps its default value and ObjectId stays null until
        /// SetObjectType and SetObjectId are called.
        /// </summary>
        public CustomFieldContainer(BaseCustomFieldsSupport customFields)
        {
            CustomFields = customFields;
        }

        public CustomFieldContainer(SharedObjectTypeEnum.ObjectType objectType, int? objectId, BaseCustomFieldsSupport customFields)
        {
            this.ObjectType = objectType;
            this.ObjectId = objectId;
            CustomFields = customFields;
        }

        public CustomFieldContainer(BaseCustomFieldsSupport customFields, FormatCustomFieldDelegate formatCustomField) : this(customFields)
        {
            FormatCustomField = formatCustomField;
        }

        /// <summary>
        /// Chains through the two shorter constructors, so CustomFields and FormatCustomField are
        /// set before the separator replaces the default newline.
        /// </summary>
        public CustomFieldContainer(BaseCustomFieldsSupport customFields, FormatCustomFieldDelegate formatCustomField,
            string customFieldsStringValuesSeparator) : this(customFields, formatCustomField)
        {
            this.CustomFieldsStringValuesSeparator = customFieldsStringValuesSeparator;
        }

        public void SetObjectId(int? objectId)
        {
            this.ObjectId = objectId;
        }

        public void SetObjectType(SharedObjectTypeEnum.ObjectType objectType)
        {
            this.ObjectType = objectType;
        }

        /// <summary>
        /// Clears the values added to open definitions for the container's own object type.
        /// </summary>
        public void ClearAddedDefinitionValues()
        {
            ClearAddedDefinitionValues(ObjectType);
        }

        /// <summary>
        /// Clears only the open-definition fields among those that CustomFields reports as visible
        /// for objectType; a null objectType is passed on unchanged.
        /// </summary>
        public void ClearAddedDefinitionValues(SharedObjectTypeEnum.ObjectType? objectType)
        {
            foreach (var customFieldRowExtended in CustomFields.GetVisibleFields(objectType).Where(x => x.IsOpenDefinitionType))
            {
                customFieldRowExtended.ClearAddedDefinitionValues();
            }
        }

        /// <summary>
        /// Builds fresh definitions with empty values for every field, replacing any earlier
        /// values.
        /// </summary>
        public void RetrieveCustomFields()
        {
            this.CustomFieldsData = this.RetrieveCustomFieldsPrivate();
        }
        
        /// <summary>
        /// Looks up each field's value in the data by its field name, converts it to text and
        /// prepares it for that field. A null source yields an empty array rather than null.
        /// </summary>
        public void RetrieveCustomFields(CustomFieldsData customFieldsData)
        {
            this.CustomFieldsData = this.RetrieveCustomFieldsPrivate(customFieldsData);
        }
        
        public void RetrieveCustomFields(ICustomFieldsDataAccess customFieldsData)
        {
            this.CustomFieldsData = this.RetrieveCustomFieldsPrivate(customFieldsData);
        }
        
        public CustomFieldDefinition GetCustomField(
            string fieldName)
        {
            // Returns the first definition whose field name matches, or null when none matches or
            // nothing is loaded.
            return this.CustomFieldsData?.FirstOrDefault(x => x.CustomField?.FieldName == fieldName);
        }
        
        public CustomFieldDefinition GetCustomField(
            int customFieldId)
        {
            return this.CustomFieldsData?.FirstOrDefault(x => x.CustomField?.CustomFieldId == customFieldId);
        }

        public void SetCustomFieldValue(string fieldName, string value)
        {
            var customField = GetCustomField(fieldName);
            if (customField != null)
                customField.FieldValue = value;
        }

        public string GetCustomFieldValue(string fieldName)
        {
            return GetCustomField(fieldName)?.FieldValue;
        }

        public string GetCustomFieldsString(SharedObjectTypeEnum.ObjectType? objectType)
        {
            // Only visible fields with a non-empty raw value are formatted, ordered by ordinal
            // position and then title. A field whose title or formatted value is empty becomes
            // null, which Join writes as empty text between separators.
            var seed = GetValidFields(objectType, true).Select(x => GetCustomFieldString(x));
            return string.Join(this.CustomFieldsStringValuesSeparator, seed);
        }
        
        public bool IsCustomFieldNullOrEmpty(int customFieldId)
        {
            // An id that matches no field, or a container with no loaded data, counts as empty.
            return GetCustomField(customFieldId)?.IsNullOrEmpty ?? true;
        }

        /// <summary>
        /// Keeps the loaded definitions whose field is visible for objectType, and, when
        /// mustHaveValue is set, whose value is non-empty. Results are ordered by OrdinalPosition
        /// and then Title. A definition without a field is dropped.
        /// </summary>
        public IOrderedEnumerable<CustomFieldDefinition> GetValidFields(SharedObjectTypeEnum.ObjectType? objectType, bool mustHaveValue)
        {
            if (this.CustomFieldsData != null)
            {
                return from c in this.CustomFieldsData
                    where
                        c.CustomField != null &&
                        c.CustomField.IsFieldVisible(objectType, this.AreFieldsVisibleIfSelectedOnly) &&
                        (!mustHaveValue || !string.IsNullOrEmpty(c.FieldValue))
                    orderby c.OrdinalPosition, c.CustomField.Title
                    select c;
            }

            // OrderBy on a constant key turns the empty sequence into the IOrderedEnumerable that
            // the return type requires.
            return System.Linq.Enumerable.Empty<CustomFieldDefinition>().OrderBy(x => 1);
        }
        
        public void UpdateCustomFieldDefinitionValues(SharedObjectTypeEnum.ObjectType? objectType,
            UpdateCustomFieldValuesDelegate updateCustomFieldValuesDelegate)
        {
            // Runs only for a stored object, meaning an id that is neither null nor 0 and a type
            // other than 0; otherwise the delegate is never called. Visibility is checked with the
            // selected-only flag off.
            if (this.ObjectId != null && this.ObjectId != 0 && this.ObjectType != 0)
                foreach (var cfDefinition in this.CustomFieldsData.Where(x => x.CustomField.IsFieldVisible(objectType, false) && x.CustomField.IsOpenDefinitionType))
                {
                    updateCustomFieldValuesDelegate(this.ObjectType, this.ObjectId.Value, cfDefinition);
                }
        }
        
        public void UpdateCustomFieldDefinitionValues(UpdateCustomFieldValuesDelegate updateCustomFieldValuesDelegate)
        {
            this.UpdateCustomFieldDefinitionValues(ObjectType, updateCustomFieldValuesDelegate);
        }

        /// <summary>
        /// Field names (field1 ... fieldN) with their titles, of the loaded fields the predicate
        /// accepts, in the fields' order; empty when no fields are loaded.
        /// </summary>
        public Dictionary<string, string> GetFieldNamesWithTitles(Func<CustomFieldRowExtended, bool> predicate)
        {
            var result = new Dictionary<string, string>();
            if (this.CustomFieldsData == null)
            {
                return result;
            }

            // A null predicate accepts every field. When two fields share a field name, the later
            // one in ordinal order overwrites the earlier title.
            foreach (var field in this.CustomFieldsData.Where(x => x.CustomField != null && (predicate == null || predicate(x.CustomField)))
                         .OrderBy(x => x.OrdinalPosition))
            {
                result[field.CustomField.FieldName] = field.CustomField.Title;
            }

            return result;
        }

        /// <summary>
        /// Collects the non-empty values of open-definition fields and groups them by custom field
        /// id. Each group's values go to the first definition's field, after which that field's
        /// added values are cleared. Example: three definitions of field 5 with values A, B and
        /// empty produce one update with A and B.
        /// </summary>
        public static void UpdateDefinitionValues(IEnumerable<CustomFieldDefinition> enumerable)
        {
            var cfd = enumerable.Where(x => x.CustomField.IsOpenDefinitionType && !string.IsNullOrEmpty(x.FieldValue));
            foreach (IGrouping<int, CustomFieldDefinition> definitionValues in cfd.GroupBy(x => x.CustomField.CustomFieldId))
            {
                var definition = definitionValues.FirstOrDefault();
                if (definition != null)
                {
                    definition.CustomField.UpdateDefinitionValues(definitionValues.Select(x => x.FieldValue));
                    definition.CustomField.ClearAddedDefinitionValues();
                }
            }
        }
        
        /// <summary>
        /// Calls UpdateCustomFieldDefinitionValues on each container with its own type, so the same
        /// id and type guards apply to each one.
        /// </summary>
        public static void SaveValuesForDefinition(IEnumerable<CustomFieldContainer> customFieldContainers,
            UpdateCustomFieldValuesDelegate updateCustomFieldValuesDelegate)
        {
            foreach (var customFieldContainer in customFieldContainers)
            {
                customFieldContainer.UpdateCustomFieldDefinitionValues(customFieldContainer.ObjectType,
                    updateCustomFieldValuesDelegate);
            }
        }
        
        
        /// <summary>
        /// Replaces stored values per object type and custom field: the delete delegate runs for
        /// all collected object ids, then one insert call passes the new pairs. Example: containers
        /// 7 and 9 of one type, each holding a single value in open field 3, give one delete for
        /// ids 7 and 9 and one insert with (7, value) and (9, value).
        /// </summary>
        public static void SaveValuesForDefinition(IEnumerable<CustomFieldContainer> customFieldContainers,
            DeleteCustomFieldObjectsValuesDelegate deleteCustomFieldObjectsValuesDelegate,
            InsertCustomFieldValuesDelegate insertCustomFieldValuesDelegate)
        {
            // Containers with no stored id, or with type 0, are left out; the rest are grouped by
            // their type.
            var containers = customFieldContainers.Where(x => x.ObjectId != null && x.ObjectId != 0 && x.ObjectType != 0).GroupBy(x => x.ObjectType);
            foreach (var containerGroup in containers)
            {
                var containersList = containerGroup.ToList();
                var objectType = containerGroup.Key;

                // Pairs each visible open-definition field of each container in the group with
                // that container's id. Visibility uses the group's type with the selected-only
                // flag off.
                var definitionValuesToUpdate = from c in containersList
                        from cfDefinition in c.CustomFieldsData
                        where cfDefinition.CustomField.IsFieldVisible(objectType, false) && cfDefinition.CustomField.IsOpenDefinitionType
                        select new
                        {
                            ObjectId = c.ObjectId.Value,
                            Definition = cfDefinition
                        };

                var listByCfId = definitionValuesToUpdate.GroupBy(x => x.Definition.CustomField.CustomFieldId);

                foreach (var definitionCfIdGroup in listByCfId)
                {
                    var customFieldId = definitionCfIdGroup.Key;

                    // Distinct keeps each object id only once, even if several entries in the
                    // group share it.
                    var objectIdsToUpdate = definitionCfIdGroup.Select(x => x.ObjectId).Distinct();

                    // The delete also covers objects whose new values are all empty, so their old
                    // values are removed and nothing replaces them.
                    deleteCustomFieldObjectsValuesDelegate(customFieldId, objectType, objectIdsToUpdate);

                    // GetValuesForUpdate can return null; such a field contributes no values.
                    var objectIdValuesToInsert =
                        definitionCfIdGroup.SelectMany(x => x.Definition.GetValuesForUpdate()?.Select(z => (x.ObjectId, z)) ?? Enumerable.Empty<(int, string)>()).ToArray();

                    // Called even when the array is empty.
                    insertCustomFieldValuesDelegate(customFieldId, objectType, objectIdValuesToInsert);
                }
            }
        }
        
        /// <summary>
        /// Works like the grouped SaveValuesForDefinition, but for one given object type and
        /// without deleting. No container is filtered out and its own ObjectType is not compared,
        /// so each container needs loaded CustomFieldsData and a non-null ObjectId.
        /// </summary>
        public static void InsertValuesForDefinition(IEnumerable<CustomFieldContainer> customFieldContainers,
            InsertCustomFieldValuesDelegate insertCustomFieldValuesDelegate, SharedObjectTypeEnum.ObjectType objectType)
        {
            var definitionValuesToUpdate = from container in customFieldContainers
                from cfDefinition in container.CustomFieldsData
                where cfDefinition.CustomField.IsFieldVisible(objectType, false) && cfDefinition.CustomField.IsOpenDefinitionType
                select new
                {
                    ObjectId = container.ObjectId.Value,
                    Definition = cfDefinition
                };

            var listByCfId = definitionValuesToUpdate.GroupBy(x => x.Definition.CustomField.CustomFieldId);

            foreach (var definitionCfIdGroup in listByCfId)
            {
                var customFieldId = definitionCfIdGroup.Key;

                var objectIdValuesToInsert =
                    definitionCfIdGroup.SelectMany(x => x.Definition.GetValuesForUpdate()?.Select(z => (x.ObjectId, z)) ?? Enumerable.Empty<(int, string)>()).ToArray();

                insertCustomFieldValuesDelegate(customFieldId, objectType, objectIdValuesToInsert);
            }
        }


        string GetCustomFieldString(CustomFieldDefinition customField)
        {
            string customFieldName = customField?.CustomField?.Title;
            // Uses the formatted value, so dates follow the field's format mask and user ids are
            // replaced by the matching user's text.
            string customFieldValue = customField?.FieldValueFormatted;
            if (string.IsNullOrEmpty(customFieldName) || string.IsNullOrEmpty(customFieldValue))
                return null;

            if (this.FormatCustomField != null)
                return this.FormatCustomField(customFieldName, customFieldValue);
            else
                return this.FormatCustomFieldDefault(customFieldName, customFieldValue);
        }

        /// <summary>
        /// Example: title Color and value Red give "Color: Red".
        /// </summary>
        string FormatCustomFieldDefault(string title, string fieldValue)
        {
            return title + ": " + fieldValue;
        }

        /// <summary>
        /// Builds one definition per field of CustomFields, in the same order, with each value
        /// prepared for its field. Returns null when CustomFields is null. The CustomFieldsData
        /// overload below does the same from its own source type.
        /// </summary>
        private CustomFieldDefinition[] RetrieveCustomFieldsPrivate(ICustomFieldsDataAccess data)
        {
            if (data == null)
                return Array.Empty<CustomFieldDefinition>();

            if (this.CustomFields != null)
            {
                // The array is sized from Fields.Count so each index matches the enumeration order
                // of the fields.
                var customFieldsCollection = new CustomFieldDefinition[this.CustomFields.Fields.Count];

                int index = 0;
                foreach (var field in this.CustomFields.Fields)
                {
                    customFieldsCollection[index++] = new CustomFieldDefinition(field,
                        BaseCustomFieldsSupport.PrepareCustomFieldValue(field,
                            PrepareValue.ToString(data.GetField(field.FieldName))));
                }

                return customFieldsCollection;
            }

            return null;
        }
        
        private CustomFieldDefinition[] RetrieveCustomFieldsPrivate(CustomFieldsData data)
        {
            if (data == null)
                return Array.Empty<CustomFieldDefinition>();

            if (this.CustomFields != null)
            {
                var customFieldsCollection = new CustomFieldDefinition[this.CustomFields.Fields.Count];

                int index = 0;
                foreach (var field in this.CustomFields.Fields)
                {
                    customFieldsCollection[index++] = new CustomFieldDefinition(field,
                        BaseCustomFieldsSupport.PrepareCustomFieldValue(field,
                            PrepareValue.ToString(data.GetField(field.FieldName))));
                }

                return customFieldsCollection;
            }

            return null;
        }

        /// <summary>
        /// Used by the parameterless RetrieveCustomFields; every value starts as an empty string
        /// instead of being prepared from a source.
        /// </summary>
        private CustomFieldDefinition[] RetrieveCustomFieldsPrivate()
        {
            if (this.CustomFields != null)
            {
                var customFieldsCollection = new CustomFieldDefinition[this.CustomFields.Fields.Count];

                int index = 0;
                foreach (var field in this.CustomFields.Fields)
                {
                    customFieldsCollection[index++] = new CustomFieldDefinition(field,
                        string.Empty);
                }

                return customFieldsCollection;
            }

            return null;
        }
    }
}
