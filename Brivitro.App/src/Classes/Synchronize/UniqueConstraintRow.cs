using Brivitro.App.Enums.UniqueConstraintType;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// One primary key or unique constraint of a table with its columns, as read from the source
    /// during an import or edited in the keys grid.
    /// </summary>
    public class UniqueConstraintRow : BaseRow
    {
        public UniqueConstraintRow()
        {
            Columns = new List<UniqueConstraintColumnRow>();
        }

        /// <summary>
        /// A row for a key read from the source. Only its first column is read here; the import
        /// adds the other columns of the key to <see cref="Columns"/>. The custom field values
        /// read with it are kept when a custom fields support is given.
        /// </summary>
        public UniqueConstraintRow(UniqueConstraintSynchronizationObject synchronizationObject, BaseCustomFieldsSupport customFieldsSupport)
            : this()
        {
            DatabaseName = synchronizationObject.DatabaseName;
            TableSchema = synchronizationObject.TableSchema;
            TableName = synchronizationObject.TableName;
            Name = synchronizationObject.Name;
            Type = synchronizationObject.Type;
            IsPK = synchronizationObject.IsPK ?? false;
            Disabled = synchronizationObject.Disabled ?? false;
            Description = synchronizationObject.Description;
            Source = UserTypeEnum.UserType.Database;
            ConstraintType = IsPK ? UniqueConstraintTypeEnum.PK : UniqueConstraintTypeEnum.UK;

            if (customFieldsSupport != null)
            {
                CustomFields = new CustomFieldContainer(customFieldsSupport);
                CustomFields.RetrieveCustomFields(synchronizationObject);
            }
        }

        /// <summary>
        /// A new key added by a user to table <paramref name="tableId"/>, with empty custom fields
        /// of that support.
        /// </summary>
        public UniqueConstraintRow(int tableId, BaseCustomFieldsSupport customFieldsSupport)
            : this()
        {
            TableId = tableId;
            Source = UserTypeEnum.UserType.User;
            RowState = Brivitro.Model.Enums.ManagingRowsEnum.ManagingRows.Added;
            if (customFieldsSupport != null)
            {
                CustomFields = new CustomFieldContainer(SharedObjectTypeEnum.ObjectType.Key, null, customFieldsSupport);
            }
        }

        public int? TableId { get; set; }

        public string DatabaseName { get; set; }

        public string TableSchema { get; set; }

        public string TableName { get; set; }

        /// <summary>
        /// Constraint type code as read from the source.
        /// </summary>
        public string Type { get; set; }

        public bool IsPK { get; set; }

        public bool Disabled { get; set; }

        /// <summary>
        /// Index of the key kind in the type chooser of the keys grid (0 primary key, 1 unique key).
        /// </summary>
        public int UniqueConstraintTypeInt { get; set; }

        public UniqueConstraintTypeEnum ConstraintType { get; set; }

        public List<UniqueConstraintColumnRow> Columns { get; set; }

        /// <summary>
        /// The key's columns in their order, comma separated.
        /// </summary>
        public string ColumnsString => string.Join(", ", Columns.OrderBy(x => x.OrdinalPosition).Select(x => x.DisplayName));
    }
}
