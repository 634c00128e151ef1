/*
 * Maintains per-database existence and synchronization flags for tables, procedures and reports.
 * ClearExistsFlag runs the three category-specific clears for one database inside a single
 * RunTransactionally call. The clears called alone use the caller's transaction directly.
 * SetObjectSynchronized parses the item's type string and dispatches to the table, procedure or
 * report command. Each of these casts the item to ObjectId for its BaseId and records the server
 * time, the synchronizing user and the current user.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Objects;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Shared.Enums;
using System;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Objects
{
    public class ObjectsCommandsBase<ConnectionType> : Common.CommandsBase<ConnectionType>, IObjectsCommands
        where ConnectionType : DbConnection, new()
    {
        public ObjectsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.Objects") { }

        public void ClearExistsFlag(int databaseId, DbTransaction transaction = null)
        {
            // Tables, then procedures, then reports are cleared, all on the one internal
            // transaction.
            RunTransactionally(internalTransaction =>
            {
                ClearTablesExistsFlag(databaseId, internalTransaction);
                ClearProceduresExistsFlag(databaseId, internalTransaction);
                ClearReportsExistsFlag(databaseId, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Has no transaction handling of its own; the command runs on whatever transaction is
        /// passed, which defaults to null.
        /// </summary>
        public void ClearTablesExistsFlag(int databaseId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        public void ClearProceduresExistsFlag(int databaseId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        public void ClearReportsExistsFlag(int databaseId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Checks table-like, then procedure-like, then report-like, in that order; a type matching
        /// none of them returns without writing anything.
        /// </summary>
        public void SetObjectSynchronized(ObjectIdType item, DbTransaction transaction = null)
        {
            var objectType = Shared.Enums.SharedObjectTypeEnum.StringToType(item.Type);
            if (SharedObjectTypeEnum.IsTableLikeObject(objectType))
            {
                SetTableObjectSynchronized(item, transaction);
            }
            else if (SharedObjectTypeEnum.IsProcedureLikeObject(objectType))
            {
                SetProcedureObjectSynchronized(item, transaction);
            }
            else if (SharedObjectTypeEnum.IsReportLikeObject(objectType))
            {
                SetReportObjectSynchronized(item, transaction);
            }
        }

        public void SetTableObjectSynchronized(ObjectIdType item, DbTransaction transaction = null)
        {
            // The explicit cast throws InvalidCastException when item is not an ObjectId. BaseId
            // from the cast object supplies object_id, while the server time and the synchronizing
            // user come from item.
            var objectItem = (ObjectId)item;
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectItem.BaseId)
                .AddParameter("server_time", item.ServerTime)
                .AddParameter("synchronized_by", item.SynchronizedBy)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Binds the same parameters as the table variant; only the command resolved from this
        /// method differs.
        /// </summary>
        public void SetProcedureObjectSynchronized(ObjectIdType item, DbTransaction transaction = null)
        {
            var objectItem = (ObjectId)item;
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectItem.BaseId)
                .AddParameter("server_time", item.ServerTime)
                .AddParameter("synchronized_by", item.SynchronizedBy)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Binds the same parameters as the table variant; only the resolved command differs.
        /// </summary>
        public void SetReportObjectSynchronized(ObjectIdType item, DbTransaction transaction = null)
        {
            var objectItem = (ObjectId)item;
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectItem.BaseId)
                .AddParameter("server_time", item.ServerTime)
                .AddParameter("synchronized_by", item.SynchronizedBy)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
    }
}
