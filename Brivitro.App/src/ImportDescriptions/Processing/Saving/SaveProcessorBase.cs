using Brivitro.App.History.Helpers;
using Brivitro.App.ImportDescriptions.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.History;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.ImportDescriptions.Processing.Saving
{
    /// <summary>
    /// Saves the selected imported values of the rows to the catalog.
    /// </summary>
    public abstract class SaveProcessorBase<T> : ISaveProcessorBase where T : ImportDataModel
    {
        protected SaveProcessorBase(CustomFieldsSupport customFieldsSupport)
        {
            CustomFieldsSupport = customFieldsSupport;
        }

        protected CustomFieldsSupport CustomFieldsSupport { get; }

        protected List<T> Models { get; set; } = new List<T>();

        public abstract bool ProcessSaving(int databaseId, Form owner);

        /// <summary>
        /// Puts the selected imported custom field values of the row on the object to update,
        /// keyed by field name ("field12").
        /// </summary>
        protected void SetCustomFields(ICustomFieldsDataAccess target, T model)
        {
            Dictionary<string, CustomFieldWithValue> customFields = target.CustomFields ?? new Dictionary<string, CustomFieldWithValue>();
            foreach (FieldData field in model.Fields.Where(x => x.IsSelectedAndImported))
            {
                customFields[field.Name] = new CustomFieldWithValue(null, field.OverwriteValue);
            }
            target.CustomFields = customFields;
        }

        /// <summary>
        /// Writes the saved custom field values of the object to the values its fields offer.
        /// </summary>
        protected void UpdateCustomFieldValues(SharedObjectTypeEnum.ObjectType objectType, int objectId, ICustomFieldsDataAccess saved)
        {
            var customFields = new CustomFieldContainer(objectType, objectId, CustomFieldsSupport);
            customFields.RetrieveCustomFields(saved);
            customFields.UpdateCustomFieldDefinitionValues(objectType, StaticData.UnitOfWork.CustomField.UpdateCustomFieldValues);
        }

        /// <summary>
        /// History entries of a saved row: the title and description when they changed, and each
        /// imported custom field value that differs from the current one (keyed "field12").
        /// </summary>
        protected static void AddHistory(int databaseId, List<HistoryModel> history, int objectId, T model, string title, string description,
            string descriptionPlain, bool titleChanged, bool descriptionChanged, SharedObjectTypeEnum.ObjectType objectType, string tableName)
        {
            HistoryCreateHistoryModelHelper.ReturnCreatedHistoryModels(databaseId, history, objectId, title, description, descriptionPlain,
                titleChanged, descriptionChanged, false, objectType, tableName);
            foreach (FieldData field in model.Fields.Where(x => x.IsSelectedAndImported && x.CurrentValue != x.OverwriteValue))
            {
                HistoryCreateHistoryModelHelper.ReturnCreatedHistoryModels(databaseId, history, objectId, null, field.OverwriteValue, null,
                    false, false, true, objectType, tableName, field.Name);
            }
        }

        /// <summary>
        /// Tells how many rows had values selected for saving.
        /// </summary>
        protected void ShowSummaryMessage(Form owner)
        {
            int savedCount = Models.Count(x => x.IsAnySelected);
            GeneralMessageBoxesHandling.Show($"{savedCount} {(savedCount == 1 ? "object" : "objects")} updated.", "Import descriptions",
                MessageBoxButtons.OK, MessageBoxIcon.Information, null, 1, owner);
        }
    }
}
