/*
 * Marks a synchronized database object and its dependent rows as deleted. SynchronizeObjectDelete
 * converts the object type string with SharedObjectTypeEnum and sends table-like, procedure-like
 * and report-like types to their own routine. Each routine calls its status steps in sequence on
 * the single transaction from RunTransactionally. Those steps send the object id, the optional
 * server time, the update id and the current user name to a command fetched through GetCommand
 * with the method's MethodBase. Two further methods send only the object id and belong to none of
 * the three sequences.
 */
using Brivitro.Data.Base.Interfaces.Synchronization.Objects;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions; 
using Brivitro.Shared.Enums;
using System;
using System.Data.Common;

#nullable disable warnings

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Objects;

/// <summary>
/// Every step is public and takes an optional transaction, so a single step can also run outside
/// the sequences, on whatever transaction the caller passes.
/// </summary>
public class ObjectsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IObjectsCommands where ConnectionType : DbConnection, new()
{
    /// <summary>
    /// The "Synchronization.Objects" string goes to CommandsBase together with the configuration,
    /// and every command here is obtained through that base.
    /// </summary>
    public ObjectsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Synchronization.Objects")
    {

    }

    /// <summary>
    /// The checks run in the order table, procedure, report, and the first match wins. A type that
    /// matches none of them does nothing, and the result is 0 whichever branch runs, including
    /// none.
    /// </summary>
    public int SynchronizeObjectDelete(int objectId, DateTime? serverTime, string objectType, int updateId, DbTransaction transaction = null)
    {
        // objectType is used only here, to pick the branch through the converted enum value.
        var objectTypeEnum = SharedObjectTypeEnum.StringToType(objectType);
        if (SharedObjectTypeEnum.IsTableLikeObject(objectTypeEnum))
        {
            SynchronizeTableObjectDelete(objectId, serverTime, updateId, transaction);
        }
        else if (SharedObjectTypeEnum.IsProcedureLikeObject(objectTypeEnum))
        {
            SynchronizeProcedureObjectDelete(objectId, serverTime, updateId, transaction);
        }
        else if (SharedObjectTypeEnum.IsReportLikeObject(objectTypeEnum))
        {
            SynchronizeReportObjectDelete(objectId, serverTime, updateId, transaction);
        }

        return 0;
    }

    #region Table

    /// <summary>
    /// Five steps run in order on one transaction: the table itself, then its columns, triggers,
    /// relations and unique constraints.
    /// </summary>
    public void SynchronizeTableObjectDelete(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
    {
        RunTransactionally((internalTransaction) =>
        {
            SetTableStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);

            SetColumnsStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);

            SetTriggersStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);

            SetTablesRelationsStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);

            SetUniqueConstraintsStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);
        }, transaction);
    }

    public void SetTableStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
    {
        // server_time may be sent as null because serverTime is nullable. modified_by is fetched
        // from LoginStrategy on each call, so each step of a sequence reads the user name afresh.
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
         .AddParameter("object_id", objectId)
         .AddParameter("server_time", serverTime)
         .AddParameter("update_id", updateId)
         .AddParameter("modified_by", LoginStrategy.GetUserName())
         .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// The parameters match the table step exactly; only the command that GetCommand obtains for
    /// this method differs.
    /// </summary>
    public void SetColumnsStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
         .AddParameter("object_id", objectId)
         .AddParameter("server_time", serverTime)
         .AddParameter("update_id", updateId)
         .AddParameter("modified_by", LoginStrategy.GetUserName())
         .ExecuteNonQueryManaged();
    }

    public void SetTriggersStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
         .AddParameter("object_id", objectId)
         .AddParameter("server_time", serverTime)
         .AddParameter("update_id", updateId)
         .AddParameter("modified_by", LoginStrategy.GetUserName())
         .ExecuteNonQueryManaged();
    }

    public void SetTablesRelationsStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
         .AddParameter("object_id", objectId)
         .AddParameter("server_time", serverTime)
         .AddParameter("update_id", updateId)
         .AddParameter("modified_by", LoginStrategy.GetUserName())
         .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Unlike the status steps, this method takes no server time, update id or user name; object_id
    /// is the only value passed to the command.
    /// </summary>
    public void DeleteRelationsColumnsByObject(int objectId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
         .AddParameter("object_id", objectId)
         .ExecuteNonQueryManaged();
    }

    public void SetUniqueConstraintsStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
         .AddParameter("object_id", objectId)
         .AddParameter("server_time", serverTime)
         .AddParameter("update_id", updateId)
         .AddParameter("modified_by", LoginStrategy.GetUserName())
         .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Like DeleteRelationsColumnsByObject, this method passes only object_id and is called by none
    /// of the sequences shown.
    /// </summary>
    public void DeleteUniqueConstraintsColumnsByObject(int objectId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
         .AddParameter("object_id", objectId)
         .ExecuteNonQueryManaged();
    }

    #endregion

    #region Procedure

    /// <summary>
    /// The procedure row is marked first and its parameters second, both on the same transaction.
    /// </summary>
    public void SynchronizeProcedureObjectDelete(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
    {
        RunTransactionally((internalTransaction) =>
        {
            SetProcedureStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);

            SetParametersStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);
        }, transaction);
    }

    public void SetProcedureStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
         .AddParameter("object_id", objectId)
         .AddParameter("server_time", serverTime)
         .AddParameter("update_id", updateId)
         .AddParameter("modified_by", LoginStrategy.GetUserName())
         .ExecuteNonQueryManaged();
    }

    public void SetParametersStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
         .AddParameter("object_id", objectId)
         .AddParameter("server_time", serverTime)
         .AddParameter("update_id", updateId)
         .AddParameter("modified_by", LoginStrategy.GetUserName())
         .ExecuteNonQueryManaged();
    }

    #endregion

    #region Report

    /// <summary>
    /// The report row is marked first and its columns second, both on the same transaction.
    /// </summary>
    public void SynchronizeReportObjectDelete(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
    {
        RunTransactionally((internalTransaction) =>
        {
            SetReportStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);

            SetReportsColumnsStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);
        }, transaction);
    }

    /// <summary>
    /// This method sends the same four parameters as the table and procedure status steps.
    /// </summary>
    public void SetReportStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
         .AddParameter("object_id", objectId)
         .AddParameter("server_time", serverTime)
         .AddParameter("update_id", updateId)
         .AddParameter("modified_by", LoginStrategy.GetUserName())
         .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Report columns are keyed by the report's object id, so all of one report's columns are
    /// handled by a single call.
    /// </summary>
    public void SetReportsColumnsStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
         .AddParameter("object_id", objectId)
         .AddParameter("server_time", serverTime)
         .AddParameter("update_id", updateId)
         .AddParameter("modified_by", LoginStrategy.GetUserName())
         .ExecuteNonQueryManaged();
    }

    #endregion
}
