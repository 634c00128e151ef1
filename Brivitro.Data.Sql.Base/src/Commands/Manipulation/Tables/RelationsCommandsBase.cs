/*
 * Stores and maintains table relations and their column pairs through database commands. Each
 * command comes from GetCommand, given the calling method's reflection info, and is then filled
 * with named parameters. Composite operations wrap their steps in RunTransactionally with an
 * optional outer transaction and pass the resulting internalTransaction to each step. Saving a
 * relation goes through UpdateRelationTransactionally, which updates or inserts it and, for a new
 * relation, writes the new id onto the item and its column objects before any column rows are
 * written. Deleting a relation removes its ERD links, column pairs, the relation row and its
 * custom field values, in that order.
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
    public class RelationsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IRelationsCommands
        where ConnectionType : DbConnection, new()
    {
        //------------------------------
        // DELETE
        //------------------------------
        public void DeleteRelationColumns(ObjectId id, DbTransaction transaction = null)
        {
            // Only the relation id is passed, so the command has nothing to pick out individual
            // column pairs with.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_relation_id", id.BaseId)
                .ExecuteNonQueryManaged();
        }

        //------------------------------
        // INSERT
        //------------------------------
        public void InsertRelationColumn(ObjectIdColumnsIds item, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // The existence check and the insert share internalTransaction, so saving the same
                // relation, pk column and fk column twice adds one row. Ordinal position is not
                // compared, so a repeat with a different position is skipped as well.
                if (!CheckRelationColumnExist(item, internalTransaction))
                {
                    InsertRelationColumnRelationColumn(item, internalTransaction);
                }
            }, transaction);
        }

        public bool CheckRelationColumnExist(ObjectIdColumnsIds item, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_relation_id", item.BaseId)
                .AddParameter("column_pk_id", item.ColumnId)
                .AddParameter("column_fk_id", item.ColumnFkId)
                .ExecuteForIfExistsManaged();
        }

        public void InsertRelationColumnRelationColumn(ObjectIdColumnsIds item, DbTransaction transaction = null)
        {
            // created_by and modified_by both receive the current user name from LoginStrategy.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_relation_id", item.BaseId)
                .AddParameter("column_pk_id", item.ColumnId)
                .AddParameter("column_fk_id", item.ColumnFkId)
                .AddParameter("ordinal_position", item.OrdinalPosition)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        //------------------------------
        // DELETE
        //------------------------------
        public void DeleteRelations(int[] ids, DbTransaction transaction = null)
        {
            // Each raw id is wrapped so that DeleteRelation fits the per-item overload. For
            // example, [4, 9] becomes two ObjectIds with BaseId 4 and 9.
            var idsAsParameters = ids
                .Select(o => new ObjectId() { BaseId = o })
                .ToArray();
            RunTransactionally<ObjectId>(DeleteRelation, idsAsParameters, transaction);
        }
        public void DeleteRelation(ObjectId id, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // All four steps receive the same internalTransaction, so they run inside one
                // transaction; the ERD links and column pairs are removed before the relation row.
                DeleteRelationErdLinks(id, internalTransaction);
                DeleteRelationColumns(id, internalTransaction);
                DeleteRelationRelation(id, internalTransaction);
                // Custom field values are addressed by the bare id together with the object kind
                // "RELATION", not by the ObjectId.
                DeleteCustomFieldsObjectsValues(id.BaseId, "RELATION", internalTransaction);
            }, transaction);
        }

        public void DeleteRelationRelation(ObjectId id, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", id.BaseId)
                .ExecuteNonQueryManaged();
        }

        public void DeleteRelationErdLinks(ObjectId id, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", id.BaseId)
                .ExecuteNonQueryManaged();
        }
        public RelationsCommandsBase(ConfigurationDataBase configurationData)
            : base(configurationData, "Manipulation.Tables.Relations")
        { }

        public void UpdateRelationAndColumns(ObjectRelation item, DbTransaction transaction = null)
        {
            RunTransactionally(transaction,
                new ActionData<ObjectRelation>(UpdateRelationTransactionally, item)
            );
        }

        public void UpdateUserRelationAndColumns(ObjectRelation item, DbTransaction transaction = null)
        {
            // The relation update is listed before the column steps. For a new relation it writes
            // the new id into the same column objects that are handed to InsertRelationColumn
            // below.
            RunTransactionally(transaction,
                new ActionData<ObjectRelation>(UpdateRelationTransactionally, item),
                new ActionData<ObjectId>(DeleteRelationColumns, new ObjectId
                {
                    BaseId = item.RelationId
                }),
                new ActionData<ObjectIdColumnsIds>(InsertRelationColumn, item.Columns)
            );
        }

        public void InsertRelationAndColumns(ObjectRelation item, DbTransaction transaction = null)
        {
            // Unlike the user variant, existing column rows are not deleted first;
            // InsertRelationColumn's existence check stops pairs that are already stored from
            // being added again.
            RunTransactionally(transaction,
                new ActionData<ObjectRelation>(UpdateRelationTransactionally, item),
                new ActionData<ObjectIdColumnsIds>(InsertRelationColumn, item.Columns)
            );
        }

        public void UpdateRelationTransactionally(ObjectRelation item, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // An existing relation is updated in place. A missing one is inserted, whatever
                // RelationId holds.
                if (CheckRelationExist(item.RelationId, internalTransaction))
                {
                    // A user-defined relation may change its name, both tables and both
                    // cardinalities; any other relation only changes title, description, fk
                    // cardinality and custom fields.
                    if (item.IsUserDefined)
                    {
                        UpdateUserRelation(item, internalTransaction);
                    }
                    else
                    {
                        UpdateRelation(item, internalTransaction);
                    }

                }
                else
                {
                    var newRelationId = InsertRelation(item, internalTransaction);

                    // The new id is copied back only when the caller had no positive id. For
                    // example, RelationId 0 and a returned id of 57 set the item and every
                    // column's BaseId to 57. With RelationId 12 and no stored row, the insert
                    // happens but the item keeps 12.
                    if (item.RelationId <= 0 && newRelationId != null)
                    {
                        item.RelationId = (int)newRelationId;
                        foreach (var column in item.Columns)
                        {
                            column.BaseId = (int)newRelationId;
                        }
                    }
                }
            }, transaction);
        }

        public void InsertRelationTransactionally(ObjectRelation item, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                var newRelationId = InsertRelation(item, internalTransaction);

                if (item.RelationId <= 0 && newRelationId != null)
                {
                    item.RelationId = (int)newRelationId;
                    foreach (var column in item.Columns)
                    {
                        column.BaseId = (int)newRelationId;
                    }
                }

                // This assignment runs in every case, so a null result from InsertRelation makes
                // the nullable cast throw InvalidOperationException. When RelationId was already
                // positive, the item takes the new id but the columns keep their old BaseId.
                item.RelationId = (int)newRelationId;

            }, transaction);
        }

        public bool CheckRelationExist(int relationId, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_relation_id", relationId);

            return command.ExecuteForIfExistsManaged();
        }

        //------------------------------
        // INSERT
        //------------------------------
        public virtual int? InsertRelation(ObjectRelation item, DbTransaction transaction = null)
        {
            // The method is captured outside the lambda because GetCurrentMethod called inside it
            // would report the lambda, not InsertRelation, and GetCommand would get the wrong
            // method.
            var method = MethodBase.GetCurrentMethod();
            return RunTransactionally(internalTransaction =>
           {
               var command = GetCommand(method, internalTransaction)
                   .AddParameter("pk_table_id", item.TablePkId)
                   .AddParameter("fk_table_id", item.TableFkId)
                   .AddParameter("name", item.Name)
                   .AddParameter("title", item.Title)
                   .AddParameter("description", item.Description)
                   .AddParameter("pk_type", item.PKCardinality)
                   .AddParameter("fk_type", item.FKCardinality)
                   .AddParameter("created_by", LoginStrategy.GetUserName())
                   .AddParameter("modified_by", LoginStrategy.GetUserName());
               // Custom field parameters are added to the command before it executes, so they are
               // part of the same insert.
               SetCustomFieldsForInsert(command, item);

               command.ExecuteNonQueryManaged();
               // The identity is read on the same internalTransaction as the insert, after it has
               // executed.
               return GetIdentity(internalTransaction);
           }, transaction);
        }

        //------------------------------
        // UPDATE
        //------------------------------
        public void UpdateRelation(ObjectRelation item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                // Name, both table ids and pk cardinality are not sent here, so they stay
                // unchanged for a relation that is not user-defined.
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("table_relation_id", item.RelationId)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("fk_type", item.FKCardinality)
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                SetCustomFieldsForUpdate(command, item, true);

                command.ExecuteNonQueryManaged();
            }, transaction);
        }

        public void UpdateUserRelation(ObjectRelation item, DbTransaction transaction = null)
        {
            // Unlike UpdateRelation, this runs directly on the given transaction, which may be
            // null, without a RunTransactionally wrapper.
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_relation_id", item.RelationId)
                .AddParameter("name", item.Name)
                .AddParameter("title", item.Title)
                .AddParameter("description", item.Description)
                .AddParameter("fk_type", item.FKCardinality)
                .AddParameter("fk_table_id", item.TableFkId)
                .AddParameter("pk_type", item.PKCardinality)
                .AddParameter("pk_table_id", item.TablePkId)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
            SetCustomFieldsForUpdate(command, item, true);

            command.ExecuteNonQueryManaged();
        }

        //------------------------------
        // UPDATE DESCRIPTION
        //------------------------------

        public void UpdateRelationsDescriptions(ObjectIdDescription[] items, DbTransaction transaction = null)
        {
            // Each item goes to UpdateRelationDescription through the per-item overload, with the
            // caller's optional transaction.
            RunTransactionally<ObjectIdDescription>(UpdateRelationDescription, items, transaction);
        }

        public void UpdateRelationDescription(ObjectIdDescription item, DbTransaction transaction = null)
        {
            // Only the description and modified_by change; the relation is picked by item.BaseId.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_relation_id", item.BaseId)
                .AddParameter("description", item.Description)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
    }
}
