/*
 * Synchronizes column data for one database and one update id by running a fixed series of
 * parameterized commands inside one transaction. SynchronizeColumns is the entry point. It builds
 * a delegate that calls the step methods in a set order, passing the same transaction to each, and
 * hands that delegate to RunTransactionallyRerunOnDeadlocks. Every step follows one pattern:
 * capture the current method, call GetCommand inside RunTransactionally, bind database_id and
 * usually update_id, then execute without reading results. Two flags switch steps on or off:
 * isSavingHistoryEnabled controls the two history steps and appendOnlyImport controls the two
 * deletion steps.
 */
using System;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Tables;

/// <summary>
/// ConnectionType is constrained to a DbConnection with a parameterless constructor and is passed
/// on to the IdCommands base.
/// </summary>
public class ColumnsCommandsBase<ConnectionType> : IdCommands<ConnectionType>, IColumnsCommands
    where ConnectionType : DbConnection, new()
{

    /// <summary>
    /// The string "Synchronization.Tables.Columns" is handed to the IdCommands base along with the
    /// configuration.
    /// </summary>
    public ColumnsCommandsBase(ConfigurationDataBase configurationData)
        : base(configurationData, "Synchronization.Tables.Columns")
    {
    }

    /// <summary>
    /// The delegate below always returns 0, so the value returned here is whatever
    /// RunTransactionallyRerunOnDeadlocks yields for it. Reordering the steps changes which rows
    /// each later command sees within the transaction.
    /// </summary>
    public int SynchronizeColumns(
        int databaseId,
        int updateId,
        int userId,
        string product,
        string productVersion,
        bool isSavingHistoryEnabled, 
        bool appendOnlyImport,
        DbTransaction transaction = null)
    {
        // The retry count and delay are passed unchanged to RunTransactionallyRerunOnDeadlocks;
        // this method does not interpret them itself.
        int retries = 10;
        int delay = 30000;

        // Each step receives internalTransacton rather than the caller's transaction, so all
        // statements of one run share the transaction the delegate is invoked with.
        Func<DbTransaction, int> restoreAction = delegate (DbTransaction internalTransacton)
        {
            // These two steps bind only database_id, so unlike the later steps they are not
            // narrowed by updateId.
            UpdateColumnsEmptyExternalId(databaseId, internalTransacton);
            UpdateColumnsEmptyParentExternalId(databaseId, internalTransacton);

            UpdateTmpColumnsTableIdColumnId(databaseId, updateId, internalTransacton);

            // History rows are inserted before UpdateColumns, InsertColumns and DeleteColumns
            // change anything. UpdateColumnRowIdTmpHistoryChanges revisits them after those steps.
            // When the flag is false, both history steps are skipped.
            if (isSavingHistoryEnabled)
            {
                InsertColumnsTmpHistoryChanges(databaseId, updateId, userId, product, productVersion, internalTransacton);
            }

            // UpdateSctFlags binds the same TABLES_OBJECT_TYPES value as
            // UpdateTmpColumnsTableIdColumnId, which ran before it.
            UpdateSctFlags(databaseId, updateId, internalTransacton);
            
            // Change records for updates are written before UpdateColumns runs. Change records for
            // inserts and deletions are written only after InsertColumns and DeleteColumns.
            InsertColumnsChangesOnUpdate(databaseId, updateId, internalTransacton);
            UpdateColumns(databaseId, updateId, internalTransacton);
            UpdateColumnsCustomFields(databaseId, updateId, internalTransacton);
            InsertColumns(databaseId, updateId, internalTransacton);

            // Parent ids are set after InsertColumns, so rows inserted in this transaction are
            // visible to both parent-id commands.
            UpdateColumnsParentId(databaseId, updateId, internalTransacton);
            UpdateColumnsParentIdOnExternalId(databaseId, updateId, internalTransacton);

            // With appendOnlyImport true, neither DeleteColumns nor
            // InsertColumnsChangesOnDeletionUpdate runs, so the synchronization only adds and
            // updates.
            if (appendOnlyImport == false)
            {
                DeleteColumns(databaseId, updateId, internalTransacton);
            }

            UpdateEmptyTmpColumnsTableIdColumnId(databaseId, updateId, internalTransacton);
            
            if (isSavingHistoryEnabled)
            {
                UpdateColumnRowIdTmpHistoryChanges(databaseId, updateId, internalTransacton);
            }

            InsertColumnsChangesOnInsert(databaseId, updateId, internalTransacton);

            if (appendOnlyImport == false)
            {
                InsertColumnsChangesOnDeletionUpdate(databaseId, updateId, internalTransacton);
            }
            // Runs last, after every column-level change step for this update has executed.
            MergeTablesChangesOnColumnsChanged(databaseId, updateId, internalTransacton);

            return 0;
        };
        // The caller's transaction, possibly null, goes only to RunTransactionallyRerunOnDeadlocks
        // and never directly to the steps.
        return RunTransactionallyRerunOnDeadlocks<int>(restoreAction, transaction, retries, delay);
    }

    private void UpdateColumnsEmptyExternalId(int databaseId, DbTransaction transaction = null)
    {
        // The method is captured outside the delegate because GetCurrentMethod called inside an
        // anonymous method reports that anonymous method, not this one. Every step below repeats
        // this pattern.
        MethodBase method = MethodBase.GetCurrentMethod();
        // RunTransactionally receives the optional transaction, so this step can run alone with
        // null or inside SynchronizeColumns with the shared transaction.
        RunTransactionally(delegate (DbTransaction internalTransaction) 
        {
            GetCommand(method, internalTransaction)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    private void UpdateColumnsEmptyParentExternalId(int databaseId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// modified_by comes from LoginStrategy.GetUserName() at call time, not from the userId that
    /// SynchronizeColumns receives.
    /// </summary>
    public void UpdateColumns(int databaseId, int updateId, DbTransaction transaction = null)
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

    public void UpdateColumnsCustomFields(int databaseId, int updateId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// LoginStrategy.GetUserName() is called once for created_by and once for modified_by.
    /// </summary>
    public void InsertColumns(int databaseId, int updateId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    public void UpdateColumnsParentId(int databaseId, int updateId, DbTransaction transaction = null)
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
    /// Binds the same parameters as UpdateColumnsParentId; only the command GetCommand returns for
    /// this method differs.
    /// </summary>
    public void UpdateColumnsParentIdOnExternalId(int databaseId, int updateId, DbTransaction transaction = null)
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
    /// Being public, this can be called directly whatever appendOnlyImport is; only
    /// SynchronizeColumns checks that flag.
    /// </summary>
    public void DeleteColumns(int databaseId, int updateId, DbTransaction transaction = null)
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
    /// TABLES_OBJECT_TYPES is bound through AddCustomParameter, using
    /// GetListOfTypesStoredInTablesTable() evaluated afresh on each call.
    /// </summary>
    public void UpdateTmpColumnsTableIdColumnId(int databaseId, int updateId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    public void UpdateEmptyTmpColumnsTableIdColumnId(int databaseId, int updateId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }


    /// <summary>
    /// userId is bound under the name license_id, and product and productVersion are passed as
    /// given. Whether this runs at all is decided only by SynchronizeColumns.
    /// </summary>
    public void InsertColumnsTmpHistoryChanges(int databaseId,
        int updateId,
        int userId,
        string product,
        string productVersion,
        DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("license_id", userId)
                .AddParameter("product", product)
                .AddParameter("product_version", productVersion)
                .ExecuteNonQueryManaged();
        }, transaction);
    }


    /// <summary>
    /// SynchronizeColumns calls this only with history enabled, after the insert, parent-id and
    /// delete steps have run.
    /// </summary>
    public void UpdateColumnRowIdTmpHistoryChanges(int databaseId, int updateId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// In SynchronizeColumns this comes after InsertColumns and the parent-id updates, so newly
    /// inserted rows already carry their parent ids.
    /// </summary>
    public void InsertColumnsChangesOnInsert(int databaseId, int updateId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    public void InsertColumnsChangesOnUpdate(int databaseId, int updateId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// SynchronizeColumns calls this only when appendOnlyImport is false, after DeleteColumns has
    /// run in the same transaction.
    /// </summary>
    public void InsertColumnsChangesOnDeletionUpdate(int databaseId, int updateId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    public void UpdateSctFlags(int databaseId, int updateId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// Binds only update_id and database_id, with no user name, unlike the row-changing steps.
    /// </summary>
    public void MergeTablesChangesOnColumnsChanged(int databaseId, int updateId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(delegate (DbTransaction internalTransaction)
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }
}
