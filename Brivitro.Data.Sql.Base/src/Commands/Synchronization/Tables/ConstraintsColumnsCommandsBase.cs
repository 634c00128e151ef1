/*
 * Synchronizes unique constraint column data for one database and update id, and looks up a single
 * constraint column id. SynchronizeUniqueConstraintColumns runs the update, insert and delete
 * commands in that order inside one delegate given to RunTransactionallyRerunOnDeadlocks, with
 * delete skipped when appendOnlyImport is set. Each command method binds update_id, database_id
 * and user names from LoginStrategy, wraps GetCommand in RunTransactionally and executes without
 * reading results. GetUniqueConstraintColumnId instead reads a scalar directly on the transaction
 * it is given.
 */
using System;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Base.Tools;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Tables;

public class ConstraintsColumnsCommandsBase<ConnectionType> : IdCommands<ConnectionType>, IConstraintsColumnsCommands
    where ConnectionType : DbConnection, new()
{
    /// <summary>
    /// The string "Synchronization.Tables.Constraints.Columns" is handed to the IdCommands base
    /// with the configuration.
    /// </summary>
    public ConstraintsColumnsCommandsBase(ConfigurationDataBase configurationData)
        : base(configurationData, "Synchronization.Tables.Constraints.Columns")
    {
    }

    public int SynchronizeUniqueConstraintColumns(
        int databaseId,
        int updateId,
        bool appendOnlyImport,
        DbTransaction transaction = null)
    {
        // The same retry count and delay as the column synchronization are passed unchanged to
        // RunTransactionallyRerunOnDeadlocks.
        int retries = 10;
        int delay = 30000;
        Func<DbTransaction, int> restoreAction = delegate (DbTransaction internalTransacton)
        {
            // Updates run before inserts, and deletes run after inserts, all on the delegate's
            // transaction. The delegate returns 0 regardless of what the commands did.
            UpdateUniqueConstraintsColumns(databaseId, updateId, internalTransacton);
            InsertUniqueConstraintsColumns(databaseId, updateId, internalTransacton);
            if (appendOnlyImport == false)
            {
                DeleteUniqueConstraintsColumns(databaseId, updateId, internalTransacton);
            }

            return 0;
        };
        return RunTransactionallyRerunOnDeadlocks<int>(restoreAction, transaction, retries, delay);
    }

    public void UpdateUniqueConstraintsColumns(int databaseId, int updateId, DbTransaction transaction = null)
    {
        // The method is captured before the delegate so that GetCommand receives this method
        // rather than the anonymous one.
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    public void InsertUniqueConstraintsColumns(int databaseId, int updateId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            // created_by and modified_by are each bound from their own call to
            // LoginStrategy.GetUserName().
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// Callable directly regardless of appendOnlyImport; only SynchronizeUniqueConstraintColumns
    /// checks that flag.
    /// </summary>
    public void DeleteUniqueConstraintsColumns(int databaseId, int updateId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// This lookup is not wrapped in RunTransactionally: GetCommand gets the caller's transaction
    /// as is, possibly null, and GetCurrentMethod is called directly because no anonymous method is
    /// involved. The result is read as int?, so callers must handle the case where no value comes
    /// back.
    /// </summary>
    public int? GetUniqueConstraintColumnId(string name, int columnId, int tableId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("name", name)
            .AddParameter("column_id", columnId)
            .AddParameter("table_id", tableId)
            .ExecuteScalarManaged<int?>();
    }
}
