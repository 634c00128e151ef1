/*
 * The two dictionaries belong to the caller and are filled in place. The copy method runs when
 * rows are loaded, and the history method runs on each save with the same two dictionaries, which
 * it updates so the next save compares against what was just saved. Rows are matched by id, so
 * rows without a positive id are never copied or recorded. Every entry is built through
 * ReturnCreatedHistoryModels into one list and inserted in a single call; the lookup designer and
 * classification methods record new values directly, without copies.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.History.Services;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Data.History;
using Brivitro.Shared.Enums;

namespace Brivitro.App.History.Helpers
{
    /// <summary>
    /// History of the rows edited in grids (columns, parameters, lookup values): a copy of each
    /// row's title, description and custom field values is kept when the rows are loaded, and on
    /// saving, every value that differs from its copy gets a history entry (and becomes the new
    /// copy).
    /// </summary>
    public static class HistoryColumnsParametersLookupValuesHelper
    {
        /// <summary>
        /// Keeps, by row id, the rows' titles and descriptions and their custom field values by
        /// column name. Rows without an id (not saved yet) are skipped.
        /// </summary>
        public static void SaveCopyColumnsParametersLookupValuesOfTitleDescriptionCustomFields(IEnumerable<BaseRow> rows,
            Dictionary<int, Dictionary<string, string>> customFieldsForHistory, Dictionary<int, ObjectWithTitleAndDescription> titleAndDescriptionForHistory)
        {
            // Cleared first so copies of rows that are no longer loaded do not remain; a null
            // dictionary is simply not kept.
            customFieldsForHistory?.Clear();
            titleAndDescriptionForHistory?.Clear();
            // A null row list leaves both dictionaries empty.
            foreach (var row in rows?.Where(x => x != null && x.Id > 0) ?? Enumerable.Empty<BaseRow>())
            {
                SaveCopy(row, customFieldsForHistory, titleAndDescriptionForHistory);
            }
        }

        /// <summary>
        /// Adds history entries for the rows' titles, descriptions and custom fields that differ
        /// from the copies kept for them, then keeps the new values as the copies.
        /// </summary>
        public static void SaveTitleDescriptionCustomFieldsHistory(Dictionary<int, Dictionary<string, string>> oldCustomFields,
            Dictionary<int, ObjectWithTitleAndDescription> oldTitleAndDescription, IEnumerable<BaseRow> rows,
            SharedObjectTypeEnum.ObjectType objectType, IHistoryInserterService historyInserterService, int? databaseId)
        {
            // Without rows or a service nothing is recorded, and the copies are left as they were.
            if (rows == null || historyInserterService == null)
            {
                return;
            }

            string tableName = GetTableName(objectType);
            var historyModels = new List<HistoryModel>();
            foreach (var row in rows.Where(x => x != null && x.Id > 0))
            {
                ObjectWithTitleAndDescription old = null;
                // A row without a copy is compared against a null title and a null description.
                oldTitleAndDescription?.TryGetValue(row.Id, out old);
                bool titleChanged = HistoryGeneralHelper.CheckIfValuesDifferent(row.Title, old?.Title);
                bool descriptionChanged = HistoryGeneralHelper.CheckIfValuesDifferent(row.Description, old?.Description);
                // Title and description go in one call with their two changed flags, and the
                // custom field flag is false.
                HistoryCreateHistoryModelHelper.ReturnCreatedHistoryModels(databaseId, historyModels, row.Id, row.Title, row.Description, null,
                    titleChanged, descriptionChanged, false, objectType, tableName);

                Dictionary<string, string> oldFields = null;
                oldCustomFields?.TryGetValue(row.Id, out oldFields);
                // Only the row's current fields are checked, so a field found only in the copy
                // gets no entry. A field with no old value is compared against null.
                foreach (var field in GetCustomFieldValues(row))
                {
                    string oldValue = null;
                    oldFields?.TryGetValue(field.Key, out oldValue);
                    if (HistoryGeneralHelper.CheckIfValuesDifferent(field.Value, oldValue))
                    {
                        // Adds one entry per changed field, with the new value in the description
                        // slot and the field's column name as the last argument.
                        HistoryCreateHistoryModelHelper.ReturnCreatedHistoryModels(databaseId, historyModels, row.Id, null, field.Value, null,
                            false, false, true, objectType, tableName, field.Key);
                    }
                }

                // Refreshing the copy here means a second save with no edits in between finds no
                // differences.
                SaveCopy(row, oldCustomFields, oldTitleAndDescription);
            }

            // Nothing is inserted when no value changed.
            if (historyModels.Count > 0)
            {
                historyInserterService.InsertHistoryModels(historyModels.ToArray());
            }
        }

        /// <summary>
        /// Adds history entries for the titles and descriptions of lookup values just added in
        /// the lookup designer.
        /// </summary>
        public static void InsertHistoryLookupValuesInDesigner(IEnumerable<BaseRow> values, int databaseId, IHistoryInserterService historyInserterService)
        {
            if (values == null || historyInserterService == null)
            {
                return;
            }

            var historyModels = new List<HistoryModel>();
            foreach (var value in values.Where(x => x != null && x.Id > 0))
            {
                // The values are new, so there is nothing to compare against: a title or
                // description is recorded whenever it is non-empty.
                HistoryCreateHistoryModelHelper.ReturnCreatedHistoryModels(databaseId, historyModels, value.Id, value.Title, value.Description, null,
                    !string.IsNullOrEmpty(value.Title), !string.IsNullOrEmpty(value.Description), false,
                    SharedObjectTypeEnum.ObjectType.LookupValue, HistoryProperties.LOOKUPS_VALUES_TABLE_NAME);
            }

            if (historyModels.Count > 0)
            {
                historyInserterService.InsertHistoryModels(historyModels.ToArray());
            }
        }

        /// <summary>
        /// History entries for the custom fields a classification writes to a column.
        /// </summary>
        public static HistoryModel[] GetClassificatorHistoryModels(ClassificatorUpdateModel classificatorUpdateModel)
        {
            var historyModels = new List<HistoryModel>();
            // A null model gives an empty array. Each field becomes a custom field entry on the
            // column, with FieldUpdateTo as its new value.
            foreach (var field in classificatorUpdateModel?.FieldsForSaving ?? Enumerable.Empty<CustomFieldModel>())
            {
                HistoryCreateHistoryModelHelper.ReturnCreatedHistoryModels(classificatorUpdateModel.DatabaseId, historyModels, classificatorUpdateModel.ColumnId,
                    null, field.FieldUpdateTo, null, false, false, true, SharedObjectTypeEnum.ObjectType.Column, HistoryProperties.COLUMNS_TABLE_NAME, field.FieldName);
            }
            return historyModels.ToArray();
        }

        private static void SaveCopy(BaseRow row, Dictionary<int, Dictionary<string, string>> customFieldsForHistory,
            Dictionary<int, ObjectWithTitleAndDescription> titleAndDescriptionForHistory)
        {
            if (titleAndDescriptionForHistory != null)
            {
                // Overwrites any earlier copy for the same id. Name is kept too, although only
                // title and description are compared here.
                titleAndDescriptionForHistory[row.Id] = new ObjectWithTitleAndDescription
                {
                    ObjectId = row.Id,
                    Name = row.Name,
                    Title = row.Title,
                    Description = row.Description
                };
            }

            if (customFieldsForHistory != null)
            {
                customFieldsForHistory[row.Id] = GetCustomFieldValues(row);
            }
        }

        private static Dictionary<string, string> GetCustomFieldValues(BaseRow row)
        {
            var values = new Dictionary<string, string>();
            foreach (var field in row.CustomFields?.CustomFieldsData ?? Enumerable.Empty<DataProcessing.CustomFields.CustomFieldDefinition>())
            {
                // Fields without a column name are skipped. If two fields share a column name, the
                // later value wins: values "a" then "b" for one name keep "b".
                if (!string.IsNullOrEmpty(field?.ColumnName))
                {
                    values[field.ColumnName] = field.FieldValue;
                }
            }
            return values;
        }

        private static string GetTableName(SharedObjectTypeEnum.ObjectType objectType)
        {
            switch (objectType)
            {
                // Lookups, their parameters and their values share one history table; every other
                // type is resolved through HistoryGeneralHelper.
                case SharedObjectTypeEnum.ObjectType.Column:
                    return HistoryProperties.COLUMNS_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.Parameter:
                    return HistoryProperties.PARAMETERS_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.Lookup:
                case SharedObjectTypeEnum.ObjectType.LookupParameter:
                case SharedObjectTypeEnum.ObjectType.LookupValue:
                    return HistoryProperties.LOOKUPS_VALUES_TABLE_NAME;
                default:
                    return HistoryGeneralHelper.GetObjectTableInRepositoryByObjectType(objectType);
            }
        }
    }
}
