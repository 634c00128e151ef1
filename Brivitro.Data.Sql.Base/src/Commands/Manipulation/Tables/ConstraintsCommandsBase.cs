/*
 * Writes unique and primary keys of tables and their ordered columns through commands looked up by
 * method name in the Manipulation.Tables.Constraints section. Composite operations wrap their
 * steps in RunTransactionally and pass along the caller's transaction, which may be null. Saving
 * goes through UpdateUniqueConstraintTransactionally, which updates an existing key or inserts a
 * new one and writes the new id back onto the key and its column objects; the column inserts that
 * follow rely on that id. Deleting a key removes its columns and custom field values before the
 * key itself.
 */
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Base.Tools;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Manipulation.Tables;
using System.Linq;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Commands.Common;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Tables
{
    /// <summary>
    /// Commands for unique keys and primary keys of documented tables and for their columns. Every
    /// write records the current login name as creator or modifier.
    /// </summary>
    public class ConstraintsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IConstraintsCommands
        where ConnectionType : DbConnection, new()
    {
        public ConstraintsCommandsBase(ConfigurationDataBase configurationData)
            : base(configurationData, "Manipulation.Tables.Constraints")
        { }

        //------------------------------
        // DELETE
        //------------------------------
        public void DeleteUniqueConstraintColumns(ObjectId id, DbTransaction transaction = null)
        {
            // Removes the columns of the key given by id.BaseId; the key row is removed separately
            // by DeleteUniqueConstraintUniqueConstraint.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("unique_constraint_id", id.BaseId)
                .ExecuteNonQueryManaged();
        }

        public void DeleteUniqueConstraints(int[] ids, DbTransaction transaction = null)
        {
            // Each plain id becomes an ObjectId with only BaseId set, which is all
            // DeleteUniqueConstraint reads; a null array throws from Select.
            var idsAsParameters = ids
                .Select(o => new ObjectId() { BaseId = o })
                .ToArray();
            // Each key is deleted in turn through DeleteUniqueConstraint, with its columns and
            // custom field values.
            RunTransactionally<ObjectId>(DeleteUniqueConstraint, idsAsParameters, transaction);
        }

        /// <summary>
        /// Removes the columns, the custom field values and the key itself in one transaction.
        /// </summary>
        public void DeleteUniqueConstraint(ObjectId id, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // The columns and the key's custom field values, stored under object type KEY, go
                // before the key row they belong to.
                DeleteUniqueConstraintColumns(id, internalTransaction);
                DeleteCustomFieldsObjectsValues(id.BaseId, "KEY", internalTransaction);
                DeleteUniqueConstraintUniqueConstraint(id, internalTransaction);
            }, transaction);
        }

        public void DeleteUniqueConstraintUniqueConstraint(ObjectId id, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("unique_constraint_id", id.BaseId)
                .ExecuteNonQueryManaged();
        }

        //------------------------------
        // INSERT
        //------------------------------
        public void InsertUniqueConstraintColumn(ObjectIdColumnId item, DbTransaction transaction = null)
        {
            // The current login is recorded as both creator and modifier; item.BaseId must already
            // hold the key's id, which UpdateUniqueConstraintTransactionally sets for a new key.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("unique_constraint_id", item.BaseId)
                .AddParameter("column_id", item.ColumnId)
                .AddParameter("ordinal_position", item.OrdinalPosition)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        public void InsertUniqueConstraintAndColumns(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            // The key goes first: if it is new, UpdateUniqueConstraintTransactionally writes its
            // id into each column object, and the column inserts listed after it read that id as
            // unique_constraint_id.
            RunTransactionally(transaction,
                new ActionData<ObjectUniqueConstraint>(UpdateUniqueConstraintTransactionally, item),
                new ActionData<ObjectIdColumnId>(InsertUniqueConstraintColumn, item.Columns)
            );
        }

        public virtual int? InsertUniqueConstraint(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            // Taken outside the lambda, because inside it GetCurrentMethod would return the
            // lambda's own method rather than InsertUniqueConstraint, and the command is found by
            // that method.
            var method = MethodBase.GetCurrentMethod();
            return RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("table_id", item.TableId)
                    .AddParameter("name", item.Name)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("primary_key", item.IsPrimaryKey)
                    .AddParameter("disabled", item.IsDisabled)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                // Adds the key's custom field values to the same insert command.
                SetCustomFieldsForInsert(command, item);

                command.ExecuteNonQueryManaged();
                // The inserted key's id is read in the same transaction and returned as int?, so
                // callers must handle null.
                return GetIdentity(internalTransaction);
            }, transaction);
        }

        //------------------------------
        // UPDATE
        //------------------------------
        public void UpdateUniqueConstraintAndColumns(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            // Only the key is saved, or inserted if missing; its stored columns stay as they are.
            RunTransactionally(transaction,
                new ActionData<ObjectUniqueConstraint>(UpdateUniqueConstraintTransactionally, item)
            );
        }

        /// <summary>
        /// The user's key replaces its stored columns with the given ones.
        /// </summary>
        public void UpdateUserUniqueConstraintAndColumns(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            // Runs as update or insert of the key, then deletion of all stored columns of the key,
            // then insertion of item.Columns in their given order.
            RunTransactionally(transaction,
                new ActionData<ObjectUniqueConstraint>(UpdateUniqueConstraintTransactionally, item),
                new ActionData<ObjectId>(DeleteUniqueConstraintColumns, new ObjectId
                {
                    BaseId = item.UniqueConstraintId
                }),
                new ActionData<ObjectIdColumnId>(InsertUniqueConstraintColumn, item.Columns)
            );
        }

        /// <summary>
        /// Updates a stored key, or inserts a new one and gives its id to the key and its columns.
        /// </summary>
        public void UpdateUniqueConstraintTransactionally(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // An existing key is updated in place; a user-defined one also gets its name,
                // primary-key and disabled flags rewritten.
                if (CheckUniqueConstraintExist(item.UniqueConstraintId, internalTransaction))
                {
                    if (item.IsUserDefined)
                    {
                        UpdateUserUniqueConstraint(item, internalTransaction);
                    }
                    else
                    {
                        UpdateUniqueConstraint(item, internalTransaction);
                    }
                }
                else
                {
                    var newUniqueConstraintId = InsertUniqueConstraint(item, internalTransaction);

                    // Only a key without a positive id takes the new one; e.g. id 0 and a new id
                    // of 57 set the key and every column's BaseId to 57, while a positive id not
                    // yet stored is inserted but keeps its own value. Null Columns is treated as
                    // none.
                    if (item.UniqueConstraintId <= 0 && newUniqueConstraintId != null)
                    {
                        item.UniqueConstraintId = (int)newUniqueConstraintId;
                        foreach (var column in item.Columns ?? new ObjectIdColumnId[0])
                        {
                            column.BaseId = (int)newUniqueConstraintId;
                        }
                    }
                }
            }, transaction);
        }

        public bool CheckUniqueConstraintExist(int uniqueConstraintId, DbTransaction transaction = null)
        {
            // UpdateUniqueConstraintTransactionally uses this to choose between update and insert.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("unique_constraint_id", uniqueConstraintId)
                .ExecuteForIfExistsManaged();
        }

        public void UpdateUniqueConstraint(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            // For a key that isn't user-defined only title, description, custom fields and
            // modifier are written; name, flags and table stay as stored.
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("unique_constraint_id", item.UniqueConstraintId)
                .AddParameter("title", item.Title)
                .AddParameter("description", item.Description)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
            SetCustomFieldsForUpdate(command, item, true);

            command.ExecuteNonQueryManaged();
        }

        public void UpdateUserUniqueConstraint(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            // A user-defined key can also change its name, primary-key and disabled flags; its
            // table is not written.
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("unique_constraint_id", item.UniqueConstraintId)
                .AddParameter("name", item.Name)
                .AddParameter("title", item.Title)
                .AddParameter("description", item.Description)
                .AddParameter("primary_key", item.IsPrimaryKey)
                .AddParameter("disabled", item.IsDisabled)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
            SetCustomFieldsForUpdate(command, item, true);

            command.ExecuteNonQueryManaged();
        }
    }
}
