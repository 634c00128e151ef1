using System.Collections.Generic;
using Brivitro.App.History.Services;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.History;
using Brivitro.Shared.Enums;

namespace Brivitro.App.History.Helpers
{
    /// <summary>
    /// History of custom field values edited on an object's summary panel.
    /// </summary>
    public static class HistoryCustomFieldsHelper
    {
        /// <summary>
        /// Records each custom field whose new value differs from the value cached when the panel
        /// was opened (oldCustomFields, by field name; a field missing there counts as empty). The
        /// entries go to the table the object type is stored in and are inserted together.
        /// </summary>
        public static void InsertHistoryCustomFieldsOnTableSummary(int objectId, int databaseId,
            Dictionary<string, CustomFieldWithValue> customFields, Dictionary<string, CustomFieldWithValue> oldCustomFields,
            SharedObjectTypeEnum.ObjectType objectType, IHistoryInserterService historyInserterService)
        {
            if (customFields == null)
            {
                return;
            }

            List<HistoryModel> historyModels = new List<HistoryModel>();
            string tableName = HistoryGeneralHelper.GetObjectTableInRepositoryByObjectType(objectType);

            foreach (KeyValuePair<string, CustomFieldWithValue> customField in customFields)
            {
                string newValue = customField.Value?.Value;
                string oldValue = oldCustomFields != null && oldCustomFields.TryGetValue(customField.Key, out CustomFieldWithValue oldCustomField)
                    ? oldCustomField?.Value
                    : null;

                if (HistoryGeneralHelper.CheckIfValuesDifferent(newValue, oldValue))
                {
                    HistoryCreateHistoryModelHelper.ReturnCreatedHistoryModels(databaseId, historyModels, objectId, null, newValue, null,
                        false, false, true, objectType, tableName, customField.Key);
                }
            }

            if (historyModels.Count > 0)
            {
                historyInserterService.InsertCustomFieldsToHistory(historyModels);
            }
        }
    }
}
