/*
 * Reads, saves and deletes the unique keys of a table, both primary and unique, through the
 * command objects, and converts between four shapes: query rows, editor rows, stored items and
 * synchronization items. For reading, GetDataByTableWithColumns returns one row per key column,
 * and GetDataObjectByTableId folds these into one UniqueConstraintRow per key, with its columns in
 * order and custom fields when asked for. Saving turns an editor row back into an
 * ObjectUniqueConstraint through ConvertRowToItem. Insert writes the generated id back to the row,
 * so a later Update or Delete addresses the stored key. Write errors are shown through
 * GeneralExceptionHandling against the given owner form and end in a false return.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Enums.UniqueConstraintType;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public sealed partial class ConstraintDB : Repository<UniqueConstraints>, IConstraintDB
    {
        public ConstraintDB(Brivitro.Repository.EntityFrameworkModel.Context.RepositoryDbContext context) : base(context)
        {
        }

        #region repository

        /// <summary>
        /// Returns only the keys, without their columns. The flag goes through
        /// CommonDBSupport.GetNotStatusValue, which turns it into the value the query filters on.
        /// </summary>
        public List<UniqueConstraintObject> GetDataByTable(int tableId, bool notDeletedOnly = false)
        {
            return Commands.Select.Constraints.GetUniqueConstraints(tableId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// Returns one row per key column, so a key over three columns appears three times;
        /// GetDataObjectByTableId depends on this shape.
        /// </summary>
        public List<UniqueConstraintWithColumnObject> GetDataByTableWithColumns(int tableId, bool notDeletedOnly = false)
        {
            return Commands.Select.Constraints.GetUniqueConstraintsWithColumns(tableId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// For the same arguments it returns exactly what GetDataByTableWithColumns returns.
        /// </summary>
        public List<UniqueConstraintWithColumnObject> GetDataWithColumnsByTableDoc(int tableId, bool notDeletedOnly = false)
        {
            // The documentation reads the same constraint-and-column rows as the editor.
            return Commands.Select.Constraints.GetUniqueConstraintsWithColumns(tableId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// GroupBy keeps the order in which each key first appears. For example, rows (key 5,
        /// column A, position 2) and (key 5, column B, position 1) become one row whose columns are
        /// B then A. Without customFieldsSupport, the rows get no custom-field container.
        /// </summary>
        public BindingList<UniqueConstraintRow> GetDataObjectByTableId(int tableId, bool notDeletedOnly = false, CustomFieldsSupport customFieldsSupport = null)
        {
            // The query returns one row per constraint column, so rows are grouped by constraint.
            // The first row of each group carries the constraint data and every row adds a
            // column, in ordinal order.
            return new BindingList<UniqueConstraintRow>(GetDataByTableWithColumns(tableId, notDeletedOnly)
                .GroupBy(x => x.UniqueConstraintId)
                .Select(group => ConvertObjectToRow(group.First(), group, customFieldsSupport))
                .ToList());
        }

        #endregion repository

        /// <summary>
        /// Conversion and the command both run inside the try, so any failure is shown against
        /// owner and returns false. If the command leaves the id at 0, the row keeps the id it had.
        /// </summary>
        public bool Insert(UniqueConstraintRow uniqueConstraintRow, Form owner = null)
        {
            try
            {
                ObjectUniqueConstraint item = ConvertRowToItem(uniqueConstraintRow);
                Commands.Manipulation.Constraints.InsertUniqueConstraintAndColumns(item);
                // The command fills in the new id on the item; it is written back to the row.
                if (item.UniqueConstraintId != 0)
                {
                    uniqueConstraintRow.Id = item.UniqueConstraintId;
                }
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while inserting the key:", owner);
                return false;
            }
        }

        /// <summary>
        /// Which command runs depends on IsUserDefined, and ConvertRowToItem sets that only when
        /// the row's Source is User; a row whose Source is Database takes the imported-key path
        /// below.
        /// </summary>
        public bool Update(UniqueConstraintRow uniqueConstraintRow, Form owner = null)
        {
            try
            {
                ObjectUniqueConstraint item = ConvertRowToItem(uniqueConstraintRow);
                // Keys defined by the user may change all their data; imported keys only what the
                // documentation adds to them.
                if (item.IsUserDefined)
                {
                    Commands.Manipulation.Constraints.UpdateUserUniqueConstraintAndColumns(item);
                }
                else
                {
                    Commands.Manipulation.Constraints.UpdateUniqueConstraintAndColumns(item);
                }
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating the key:", owner);
                return false;
            }
        }

        /// <summary>
        /// The ids are copied into an array, so an empty list still reaches the command, as an
        /// empty array. A null list throws inside the try and is reported like any other error.
        /// </summary>
        public bool Delete(BindingList<int> uniqueConstraints, Form owner = null)
        {
            try
            {
                Commands.Manipulation.Constraints.DeleteUniqueConstraints(uniqueConstraints.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while deleting keys:", owner);
                return false;
            }
        }

        #region helpers

        /// <summary>
        /// Builds the item only from the arguments and makes no database call. The key's columns
        /// are not copied into it.
        /// </summary>
        public UniqueConstraintForSynchronization ConvertRowToSynchronizationItem(UniqueConstraintRow row, ObjectRow table, int databaseId, int updateId)
        {
            // The constraint is keyed to its table by name, schema and type; BaseId carries the
            // database.
            UniqueConstraintForSynchronization item = new UniqueConstraintForSynchronization()
            {
                BaseId = databaseId,
                BaseName = table.Name,
                BaseSchema = table.Schema,
                BaseExternalId = table.ExternalId,
                BaseObjectType = table.TypeAsString,
                UpdateId = updateId,
                Name = row.Name,
                IsPrimaryKey = row.IsPK,
                IsDisabled = row.Disabled,
                Description = row.Description,
            };
            // This runs before the null check below, so a dictionary that SetCustomFields leaves
            // null is still replaced.
            CommonDBSupport.SetCustomFields(item, row);
            // Synchronization always receives a non-null custom-field dictionary.
            item.CustomFields ??= new Dictionary<string, Brivitro.Model.Data.CustomFields.CustomFieldWithValue>();
            return item;
        }

        /// <summary>
        /// constraint is the first row of a group and supplies the key data; columns is the whole
        /// group. A null Disabled becomes false, and a Source that cannot be read is taken as
        /// Database.
        /// </summary>
        private static UniqueConstraintRow ConvertObjectToRow(UniqueConstraintWithColumnObject constraint, IEnumerable<UniqueConstraintWithColumnObject> columns,
            BaseCustomFieldsSupport customFieldsSupport)
        {
            UniqueConstraintRow row = new UniqueConstraintRow()
            {
                Id = constraint.UniqueConstraintId,
                TableId = constraint.TableId,
                Name = constraint.Name,
                Description = constraint.Description,
                IsPK = constraint.PrimaryKey,
                Disabled = constraint.Disabled ?? false,
                Source = UserTypeEnum.ObjectToType(constraint.Source) ?? UserTypeEnum.UserType.Database,
            };
            // The type follows from two flags. For example, IsPK true with Source User gives
            // PK_user, and IsPK false with Source Database gives UK; UniqueConstraintTypeInt holds
            // the same value as an integer.
            bool isUser = row.Source == UserTypeEnum.UserType.User;
            row.ConstraintType = row.IsPK
                ? (isUser ? UniqueConstraintTypeEnum.PK_user : UniqueConstraintTypeEnum.PK)
                : (isUser ? UniqueConstraintTypeEnum.UK_user : UniqueConstraintTypeEnum.UK);
            row.UniqueConstraintTypeInt = (int)row.ConstraintType;
            // The columns are sorted by OrdinalPosition here, so the order in which the query
            // returns rows does not matter.
            row.Columns = columns
                .OrderBy(x => x.OrdinalPosition)
                .Select(x => new UniqueConstraintColumnRow()
                {
                    ColumnId = x.ColumnId,
                    ColumnName = x.ColumnName,
                    ColumnPath = x.ColumnPath,
                    ColumnTitle = x.ColumnTitle,
                    OrdinalPosition = x.OrdinalPosition
                })
                .ToList();

            // The container is keyed by object type Key and the row's id, then filled from the
            // constraint row, which is the first row of the group.
            if (customFieldsSupport != null)
            {
                row.CustomFields = new CustomFieldContainer(SharedObjectTypeEnum.ObjectType.Key, row.Id, customFieldsSupport);
                row.CustomFields.RetrieveCustomFields(constraint);
            }
            return row;
        }

        /// <summary>
        /// A null TableId is stored as 0. Each column takes the row's Id as its BaseId, so the
        /// columns and the key carry the same id.
        /// </summary>
        private ObjectUniqueConstraint ConvertRowToItem(UniqueConstraintRow row)
        {
            ObjectUniqueConstraint item = new ObjectUniqueConstraint()
            {
                UniqueConstraintId = row.Id,
                TableId = row.TableId ?? 0,
                Name = row.Name,
                Title = row.Title,
                Description = row.Description,
                IsPrimaryKey = row.IsPK,
                IsDisabled = row.Disabled,
                IsUserDefined = row.Source == UserTypeEnum.UserType.User,
                // Columns without an id cannot be stored in the key and are left out.
                Columns = row.Columns
                    .Where(x => x.ColumnId.HasValue)
                    .Select(x => new ObjectIdColumnId()
                    {
                        BaseId = row.Id,
                        ColumnId = x.ColumnId.Value,
                        OrdinalPosition = x.OrdinalPosition
                    })
                    .ToArray()
            };
            // Custom fields are copied after the basic properties so that they apply to the object
            // already built.
            CommonDBSupport.SetCustomFields(item, row);
            return item;
        }

        #endregion helpers
    }
}
