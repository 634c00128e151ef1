using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Data.Base.Tools;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.History;
using Brivitro.Shared.Enums;

namespace Brivitro.App.History.Helpers
{
    /// <summary>
    /// Builds the history entries of new or changed objects into a list, so that callers insert
    /// them together afterwards (IHistoryInserterService.InsertCustomFieldsToHistory). Entries are
    /// made as HistoryInserterService writes them: the current user, product "DESKTOP" and this
    /// program's version. Nothing is added while history saving is off.
    /// </summary>
    public static class HistoryCreateHistoryModelHelper
    {
        /// <summary>
        /// Adds an entry for the title when titleWasChanged, for the description when
        /// descriptionWasChanged, and for the custom field column customFieldName (its value passed
        /// as description) when wasCustomField. An object without an id gets no entries.
        /// </summary>
        public static void ReturnCreatedHistoryModels(int? databaseId, List<HistoryModel> historyModels, int? objectId,
            string name, string description, string descriptionPlain,
            bool titleWasChanged, bool descriptionWasChanged, bool wasCustomField,
            SharedObjectTypeEnum.ObjectType? objectType, string tableName, string customFieldName = null)
        {
            if (!HistoryProperties.SavingEnabled || historyModels == null || !objectId.HasValue)
            {
                return;
            }

            if (titleWasChanged)
            {
                historyModels.Add(Create(databaseId, tableName, HistoryProperties.TITLE_FIELD, objectId.Value, name, null));
            }

            if (descriptionWasChanged)
            {
                historyModels.Add(Create(databaseId, tableName, HistoryProperties.DESCRIPTION_FIELD, objectId.Value, description, descriptionPlain));
            }

            if (wasCustomField && !string.IsNullOrEmpty(customFieldName))
            {
                historyModels.Add(Create(databaseId, tableName, customFieldName, objectId.Value, description, descriptionPlain ?? description));
            }
        }

        /// <summary>
        /// Entries of a newly created (for example duplicated) object: its title, its description
        /// and each custom field that holds a value. The table is the one the object type is
        /// stored in.
        /// </summary>
        public static void CreateHistoryModels(List<HistoryModel> historyModels, Dictionary<string, CustomFieldWithValue> customFields,
            string title, string description, string descriptionPlain, int? objectId, SharedObjectTypeEnum.ObjectType? objectType)
        {
            var tableName = GetTableName(objectType);
            ReturnCreatedHistoryModels(null, historyModels, objectId, title, description, descriptionPlain,
                !string.IsNullOrEmpty(title), !string.IsNullOrEmpty(description), false, objectType, tableName);

            foreach (var customField in customFields?.Where(field => !string.IsNullOrEmpty(field.Value?.Value)) ?? Enumerable.Empty<KeyValuePair<string, CustomFieldWithValue>>())
            {
                ReturnCreatedHistoryModels(null, historyModels, objectId, null, customField.Value.Value, null,
                    false, false, true, objectType, tableName, customField.Key);
            }
        }

        private static string GetTableName(SharedObjectTypeEnum.ObjectType? objectType)
        {
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Domain:
                    return HistoryProperties.DOMAINS_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.Area:
                    return HistoryProperties.AREAS_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.Term:
                    return HistoryProperties.TERMS_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.Database:
                    return HistoryProperties.DATABASE_TABLE_NAME;
                default:
                    return SharedObjectTypeEnum.TypeTableName(objectType);
            }
        }

        private static HistoryModel Create(int? databaseId, string table, string column, int rowId, string value, string valuePlain)
        {
            return new HistoryModel
            {
                DatabaseId = databaseId,
                Table = table,
                Column = column,
                RowId = rowId,
                Value = value,
                ValuePlain = valuePlain,
                UserId = StaticData.CurrentLicenseId,
                Product = HistoryProperties.PRODUCT,
                ClientVersion = StaticData.ProductVersion,
                Datetime = DateTime.Now,
                CreatedBy = LoginStrategy.GetUserName()
            };
        }
    }
}
