/*
 * Writes the nodes, links, node columns and post-it notes of an ERD area to the database, one SQL
 * command per item or per area copy. Each public batch method picks which items to insert, update
 * or delete, then passes them as ActionData lists to RunTransactionally under the caller's
 * transaction. Each single-item method gets its command from GetCommand using the reflected
 * current method, adds parameters, and runs it with ExecuteNonQueryManaged. Inserts of nodes and
 * post-its read the new identity inside their own transaction and write it back onto the item, so
 * later steps in the same batch see the id.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Base.Interfaces.Manipulation.Erd;
using Brivitro.Data.Base.Tools;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Erd
{
    /// <summary>
    /// The connection type must derive from DbConnection and have a parameterless constructor; the
    /// same type parameter is used again when a relations command object is built inside
    /// InsertErdLink.
    /// </summary>
    public class ErdCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IErdCommands 
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Passes the configuration and the fixed string "Manipulation.Erd" to the base
        /// constructor; the configuration is also reused through ConfigurationData in
        /// InsertErdLink.
        /// </summary>
        public ErdCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.Erd")
        {
        }

        public void InsertOrUpdateErdNodes(ErdNode[] items, DbTransaction transaction = null)
        {
            // A node counts as new only when its Id has no value; nodes that already have an id
            // are never inserted again.
            var toInsert = items.Where(x => !x.Id.HasValue).ToArray();
            // Every item is updated and retitled, including the new ones; because inserts are
            // listed first, InsertErdNode has already stored the identity on each new node when
            // the update steps reach it.
            RunTransactionally(transaction, 
                new ActionData<ErdNode>(InsertErdNode, toInsert), 
                new ActionData<ErdNode>(UpdateErdNode, items),
                new ActionData<ErdNode>(UpdateErdNodeDescriptionAndTitle, items)
            );
        }

        /// <summary>
        /// Runs the insert and GetIdentity in one transaction so the identity read belongs to this
        /// insert, then copies it to the item if the item still has no id.
        /// </summary>
        public void InsertErdNode(ErdNode item, DbTransaction transaction = null)
        {
            // Taken outside the lambda, because inside it GetCurrentMethod would return the
            // lambda's method rather than InsertErdNode.
            var method = MethodBase.GetCurrentMethod();
            // node_id is sent even when it is null, which is the case for every node chosen as new
            // by InsertOrUpdateErdNodes.
            int? id = RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("node_id", item.Id)
                    .AddParameter("table_id", item.TableId)
                    .AddParameter("pos_x", item.PositionX)
                    .AddParameter("pos_y", item.PositionY)
                    .AddParameter("area_id", item.AreaId)
                    .AddParameter("color", item.Color)
                    .AddParameter("width", item.Width)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
                return GetIdentity(internalTransaction);
            }, transaction);
            // An id that was already set is kept, and a null identity leaves the item unchanged;
            // for example Id null with identity 42 gives Id 42.
            if (!item.Id.HasValue && id != null)
                item.Id = id;
        }

        /// <summary>
        /// Sends table_id plus position, area, color, width and modifier; no node_id or created_by
        /// is sent.
        /// </summary>
        public void UpdateErdNode(ErdNode item, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", item.TableId)
                .AddParameter("pos_x", item.PositionX)
                .AddParameter("pos_y", item.PositionY)
                .AddParameter("area_id", item.AreaId)
                .AddParameter("color", item.Color)
                .AddParameter("width", item.Width)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Sends only table_id, title and modifier; the item's other fields are not used here.
        /// </summary>
        public void UpdateErdNodeDescriptionAndTitle(ErdNode item, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", item.TableId)
                .AddParameter("title", item.Title)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
        
        public void DeleteErdNodes(int[] ids, DbTransaction transaction = null)
        {
            // Wraps each plain int id in an ObjectId through BaseId, because the single-delete
            // methods take ObjectId.
            var models = ids.Select(o => new ObjectId { BaseId = o }).ToArray();
            // Column rows of the node are listed before the node itself; the insert path shows a
            // foreign key from node columns to nodes, so node rows with columns still attached
            // could conflict.
            RunTransactionally(transaction, 
                new ActionData<ObjectId>(DeleteErdNodeColumnFromNode, models), 
                new ActionData<ObjectId>(DeleteErdNode, models));
        }
        
        public void DeleteErdNodeColumnFromNode(ObjectId nodeId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged("node_id", nodeId.BaseId);
        }

        public void DeleteErdNode(ObjectId nodeId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged("node_id", nodeId.BaseId);
        }
        
        /// <summary>
        /// No split is made here: every link goes to both InsertErdLink and UpdateErdLink, inserts
        /// listed first.
        /// </summary>
        public void InsertOrUpdateErdLinks(ErdLink[] items, DbTransaction transaction = null)
        {
            RunTransactionally(transaction, 
                new ActionData<ErdLink>(InsertErdLink, items), 
                new ActionData<ErdLink>(UpdateErdLink, items)
            );
        }

        /// <summary>
        /// Any failure of the insert is swallowed unless the link's relation exists, so a link
        /// whose relation is gone is skipped quietly while other errors still propagate.
        /// </summary>
        public void InsertErdLink(ErdLink item, DbTransaction transaction = null)
        {
            try
            {
                GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .AddParameter("area_id", item.AreaId)
                    .AddParameter("relation_id", item.RelationId)
                    .AddParameter("show_label", item.ShowLabel ? 1 : 0)
                    .AddParameter("show_join_condition", item.ShowJoinCondition ? 1 : 0)
                    .AddParameter("hidden", item.Hidden ? 1 : 0)
                    .AddParameter("link_style", item.LinkStyle)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }
            catch (Exception)
            {
                // The relation check runs on a new commands object built from the same
                // configuration, and no transaction is passed to CheckRelationExist.
                var command = new RelationsCommandsBase<ConnectionType>(ConfigurationData);
                if(command.CheckRelationExist(item.RelationId))
                    throw;
            }
        }

        /// <summary>
        /// Same parameters as InsertErdLink without created_by; ShowJoinCondition and Hidden are
        /// sent as 1 or 0, and ShowLabel is sent as it is.
        /// </summary>
        public void UpdateErdLink(ErdLink item, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("area_id", item.AreaId)
                .AddParameter("relation_id", item.RelationId)
                .AddParameter("show_label", item.ShowLabel)
                .AddParameter("show_join_condition", item.ShowJoinCondition ? 1 : 0)
                .AddParameter("hidden", item.Hidden ? 1 : 0)
                .AddParameter("link_style", item.LinkStyle)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        public void InsertOrDeleteErdNodeColumns(ErdNodeColumn[] items, DbTransaction transaction = null)
        {
            // Every item that already has an id is deleted, whether or not it is still selected.
            var toDelete = items.Where(x => x.Id != null).Select(x => new ObjectId { BaseId = x.Id.Value}).ToArray();
            // Every selected item is inserted, with or without an id. Example: Id 5 selected means
            // row 5 deleted and a new row inserted; Id 5 unselected means only the delete; no Id
            // and selected means only the insert; no Id and unselected means nothing.
            var toInsert = items.Where(x => x.Selected).ToArray();
            RunTransactionally(transaction, 
                new ActionData<ErdNodeColumn>(InsertErdNodeColumn, toInsert), 
                new ActionData<ObjectId>(DeleteErdNodeColumn, toDelete)
            );

        }
        /// <summary>
        /// Private helper used only through InsertOrDeleteErdNodeColumns.
        /// </summary>
        private void InsertErdNodeColumn(ErdNodeColumn nodeColumn, DbTransaction transaction = null)
        {
            try
            {
                GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .AddParameter("area_id", nodeColumn.AreaId)
                    .AddParameter("node_id", nodeColumn.NodeId)
                    .AddParameter("column_id", nodeColumn.ColumnId)
                    .ExecuteNonQueryManaged();
            }
            catch (Exception e)
            {
                // Only a SqlException inner error with number 547 whose message names the FOREIGN
                // KEY conflict on FK_erd_nodes_columns_erd_nodes gets the replacement exception
                // carrying the node_id value; anything else is rethrown unchanged with its stack.
                if (e?.InnerException is Microsoft.Data.SqlClient.SqlException innerException
                    && innerException.Number == 547
                    && innerException.Message.Contains("The INSERT statement conflicted with the FOREIGN KEY constraint")
                    && innerException.Message.Contains("FK_erd_nodes_columns_erd_nodes"))
                    DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName($"Executing non query SQL command exception. Value of node_id '{nodeColumn?.NodeId}'.", e.InnerException, 4);
                else
                    throw;
            }
        }
        /// <summary>
        /// Deletes one node-column row by its own id, unlike DeleteErdNodeColumnFromNode, which
        /// passes a node id.
        /// </summary>
        private void DeleteErdNodeColumn(ObjectId nodeColumnId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged("node_column_id", nodeColumnId.BaseId);
        }
        
        public void InsertOrUpdateErdPostIts(ErdPostIt[] items, DbTransaction transaction = null)
        {
            // The sign of Id picks the path: any negative Id is new, so Id -1 is inserted, while
            // Id 0 and above are updated.
            var toInsert = items.Where(x => x.Id < 0).ToArray();
            var toUpdate = items.Where(x => x.Id >= 0).ToArray();
            RunTransactionally(transaction,
                new ActionData<ErdPostIt>(InsertErdPostIt, toInsert),
                new ActionData<ErdPostIt>(UpdateErdPostIt, toUpdate)
            );
        }

        /// <summary>
        /// Same pattern as InsertErdNode: the method is captured before the lambda, and insert and
        /// identity read share one transaction.
        /// </summary>
        public void InsertErdPostIt(ErdPostIt item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            int? id = RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("post_it_id", item.Id)
                    .AddParameter("area_id", item.AreaId)
                    .AddParameter("pos_x", item.PositionX)
                    .AddParameter("pos_y", item.PositionY)
                    .AddParameter("pos_z", item.PositionZ)
                    .AddParameter("color", item.Color)
                    .AddParameter("width", item.Width)
                    .AddParameter("height", item.Height)
                    .AddParameter("text", item.Text)
                    .AddParameter("text_position", item.TextPosition)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
                return GetIdentity(internalTransaction);
            }, transaction);
            // Only a still-negative Id is replaced, so a post-it inserted with Id -3 and identity
            // 17 ends with Id 17 and is not inserted again on a later save.
            if (item.Id < 0 && id != null)
                item.Id = id.Value;
        }

        public void UpdateErdPostIt(ErdPostIt item, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("post_it_id", item.Id)
                .AddParameter("pos_x", item.PositionX)
                .AddParameter("pos_y", item.PositionY)
                .AddParameter("pos_z", item.PositionZ)
                .AddParameter("color", item.Color)
                .AddParameter("width", item.Width)
                .AddParameter("height", item.Height)
                .AddParameter("text", item.Text)
                .AddParameter("text_position", item.TextPosition)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// All deletes go through RunTransactionally as one batch, under the caller's transaction
        /// when one is given.
        /// </summary>
        public void DeleteErdPostIts(int[] ids, DbTransaction transaction = null)
        {
            var models = ids.Select(o => new ObjectId { BaseId = o }).ToArray();
            RunTransactionally(transaction, 
                new ActionData<ObjectId>(DeleteErdPostIt, models));
        }
        
        public void DeleteErdPostIt(ObjectId postItId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged("post_it_id", postItId.BaseId);
        }

        /// <summary>
        /// One command copies nodes from oldAreaId to newAreaId and stamps the current user as
        /// modifier.
        /// </summary>
        public void DuplicateERDNodes(int newAreaId, int oldAreaId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("new_area_id", newAreaId)
                .AddParameter("old_area_id", oldAreaId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same parameter set as DuplicateERDNodes, applied to links; the order of the four
        /// duplicate calls is left to the caller.
        /// </summary>
        public void DuplicateERDLinks(int newAreaId, int oldAreaId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("new_area_id", newAreaId)
                .AddParameter("old_area_id", oldAreaId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Copies post-it notes from the old area to the new one with the current user as modifier.
        /// </summary>
        public void DuplicatePostIts(int newAreaId, int oldAreaId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("new_area_id", newAreaId)
                .AddParameter("old_area_id", oldAreaId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Copies node-column rows between areas with the same three parameters as the other
        /// duplicate methods.
        /// </summary>
        public void DuplicateERDNodeColumns(int newAreaId, int oldAreaId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("new_area_id", newAreaId)
                .AddParameter("old_area_id", oldAreaId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
    }
}
