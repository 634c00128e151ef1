using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Data.Tables.Triggers;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// One trigger of a table, as read from the source during an import or from the repository.
    /// </summary>
    public class TriggerRow : BaseRow
    {
        public TriggerRow()
        {
        }

        /// <summary>
        /// A row for a trigger read from the source. The custom field values read with it are kept
        /// when a custom fields support is given.
        /// </summary>
        public TriggerRow(TriggerSynchronizationObject synchronizationObject, BaseCustomFieldsSupport customFieldsSupport)
        {
            DatabaseName = synchronizationObject.DatabaseName;
            TableSchema = synchronizationObject.TableSchema;
            TableName = synchronizationObject.TableName;
            Name = synchronizationObject.TriggerName;
            Type = synchronizationObject.Type;
            IsUpdate = synchronizationObject.Isupdate ?? false;
            IsDelete = synchronizationObject.Isdelete ?? false;
            IsInsert = synchronizationObject.Isinsert ?? false;
            IsBefore = synchronizationObject.Isbefore ?? false;
            IsAfter = synchronizationObject.Isafter ?? false;
            IsInsteadOf = synchronizationObject.Isinsteadof ?? false;
            Disabled = synchronizationObject.Disabled ?? false;
            Definition = synchronizationObject.Definition;
            Description = synchronizationObject.Description;
            Source = UserTypeEnum.UserType.Database;

            if (customFieldsSupport != null)
            {
                CustomFields = new CustomFieldContainer(customFieldsSupport);
                CustomFields.RetrieveCustomFields(synchronizationObject);
            }
        }

        public int? TableId { get; set; }

        public string DatabaseName { get; set; }

        public string TableSchema { get; set; }

        public string TableName { get; set; }

        /// <summary>
        /// Trigger type code as read (SharedObjectSubtypeEnum code).
        /// </summary>
        public string Type { get; set; }

        public SharedObjectSubtypeEnum.ObjectSubtype Subtype
            => SharedObjectSubtypeEnum.StringToType(SharedObjectTypeEnum.ObjectType.Trigger, Type);

        public bool IsUpdate { get; set; }

        public bool IsDelete { get; set; }

        public bool IsInsert { get; set; }

        public bool IsBefore { get; set; }

        public bool IsAfter { get; set; }

        public bool IsInsteadOf { get; set; }

        public bool Disabled { get; set; }

        public string Definition { get; set; }
    }
}
