/*
 * Applies trigger edits through the injected unit of work. One path deletes triggers together with
 * their custom field values, and another writes edited descriptions and custom fields. Delete only
 * queues removals and leaves saving to the caller, while the update path saves on its own.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Data.Base.Tools;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;

namespace Brivitro.App.Triggers.Services
{
    public class TriggersService : ITriggersService
    {
        private IUnitOfWork unitOfWork;
        private const string DELETED_STATUS = "D";
        private const string ADDED_STATUS = "A";
        private const string TRIGGER = "TRIGGER";
        private const string IMPORT = "IMPORT";
        private const string TRIGGERS_TABLE = "triggers";
        private const string UPDATED_OPERATION = "UPDATED";

        public TriggersService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void Delete(IEnumerable<int> deletedRows)
        {
            // Removes every trigger whose id is in the given set.
            unitOfWork.Triggers.DeleteWhere(deletedRow => deletedRows.Contains(deletedRow.TriggerId));
            // Also removes custom field values stored under the trigger object type for those same
            // ids.
            unitOfWork.CustomFieldsValues.DeleteWhere(customFieldsValues =>
                customFieldsValues.ObjectType == TRIGGER && deletedRows.Contains(customFieldsValues.ObjectId));
        }

        public bool UpdateDescriptionAndCF(List<TriggerRow> triggerRows)
        {
            // A null or empty list returns false before the unit of work is touched.
            if (triggerRows.IsListNullOrEmpty())
            {
                return false;
            }

            foreach (var triggerRow in triggerRows)
            {
                // Attaches a stub that holds only the key, so the row is updated without being
                // loaded first.
                var updatedEntity = new Repository.EntityFrameworkModel.Models.Triggers { TriggerId = triggerRow.Id };
                updatedEntity = unitOfWork.Triggers.AttachEntity(updatedEntity);
                updatedEntity.Description = triggerRow.Description;
                updatedEntity.ModifiedBy = LoginStrategy.GetUserName();

                // Only Description and ModifiedBy are marked modified, so the save writes just
                // those columns.
                unitOfWork.Triggers.SetPropertiesModified(updatedEntity,
                    trigger => trigger.Description,
                    trigger => trigger.ModifiedBy);

                // Custom field values are copied onto the same tracked entity, so they go out in
                // the single save below.
                Data.MetadataServer.Helpers.DbContextMapperHelper.CopyCFsFromDesktop(updatedEntity, triggerRow.CustomFields);
            }

            // All rows are saved together once the loop ends.
            unitOfWork.Save();
            // Runs after the save and passes each row's custom fields to the container with the
            // update callback.
            CustomFieldContainer.SaveValuesForDefinition(triggerRows.Select(triggerRow => triggerRow.CustomFields), StaticData.UnitOfWork.CustomField.UpdateCustomFieldValues);
            return true;
        }
    }
}
