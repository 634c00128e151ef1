/*
 * Synchronizes imported report column data for one database and update by running a fixed series
 * of SQL commands, each fetched by GetCommand for the method that issues it and executed with
 * ExecuteNonQueryManaged. SynchronizeColumns is the entry point. It calls the steps in a set order
 * inside RunTransactionallyRerunOnDeadlocks and passes its internal transaction to all but the
 * first two. Its flags decide whether the history steps and the deletion steps run. Each step
 * method wraps one command in RunTransactionally and binds database_id, plus update_id for all but
 * the two private steps. Some steps also bind the current login user name or the list from
 * GetListOfTypesStoredInReportsTable, and the public steps can be run one by one with a caller's
 * transaction.
 */
using Brivitro.Data.Base.Interfaces.Synchronization.Reports;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Reports;

/// <summary>
/// The connection type must derive from DbConnection and have a parameterless constructor.
/// </summary>
public class ReportsColumnsCommandBase<ConnectionType> : IdCommands<ConnectionType>, IReportsColumnsCommands
    where ConnectionType : DbConnection, new()
{
    /// <summary>
    /// Hands the configuration and this fixed key string to IdCommands.
    /// </summary>
    public ReportsColumnsCommandBase(ConfigurationDataBase configurationData)
        : base(configurationData, "Synchronization.Reports.Columns")
    { }

    /// <summary>
    /// Returns whatever RunTransactionallyRerunOnDeadlocks returns for a body that always yields 0.
    /// The transaction argument goes to that wrapper, not to the steps, which receive
    /// internalTransaction from it. userId reaches only the history step, where it is bound as
    /// license_id.
    /// </summary>
    public int SynchronizeColumns(int databaseId, int updateId, int userId, string product,
        string productVersion,
        bool isSavingHistoryEnabled, bool appendOnlyImport, DbTransaction? transaction = null)
    {
        // Allows up to 10 runs of the whole body, 30000 ms (30 seconds) apart. Each rerun calls
        // the lambda again, so every step below repeats from the start.
        var maximumTransactionRunCount = 10;
        var timeBetweenTransactionsInMilliseconds = 30000;
        return RunTransactionallyRerunOnDeadlocks(internalTransaction =>
        {
            // These two steps get null instead of internalTransaction, so they are not handed the
            // transaction the other steps share. They bind only database_id.
            UpdateColumnsEmptyExternalId(databaseId, transaction: null);
            UpdateColumnsEmptyParentExternalId(databaseId, transaction: null);
            // From here on every step runs on the same internalTransaction, so each one sees the
            // rows written by the steps before it.
            UpdateTmpColumnsObjectIdColumnId(databaseId, updateId, internalTransaction);

            // History rows are inserted before any column update, insert or delete of this run,
            // and only when history saving is enabled.
            if (isSavingHistoryEnabled)
                InsertColumnsTmpHistoryChanges(databaseId, updateId, userId, product, productVersion, internalTransaction);

            UpdateSctFlags(databaseId, updateId, internalTransaction);
            // Runs after UpdateSctFlags and before UpdateColumns and InsertColumns write any
            // column rows.
            InsertColumnsChangesOnUpdate(databaseId, updateId, internalTransaction);
            UpdateColumns(databaseId, updateId, internalTransaction);
            UpdateColumnsCustomFields(databaseId, updateId, internalTransaction);
            InsertColumns(databaseId, updateId, internalTransaction);
            UpdateColumnsParentId(databaseId, updateId, internalTransaction);
            UpdateColumnsParentIdOnExternalId(databaseId, updateId, internalTransaction);
            // With appendOnlyImport set, no rows are deleted and, further down, no deletion
            // changes are recorded, because both steps depend on the same flag.
            if (!appendOnlyImport)
                DeleteColumns(databaseId, updateId, internalTransaction);
            UpdateEmptyTmpColumnsColumnId(databaseId, updateId, internalTransaction);

            // This second history step is also gated on isSavingHistoryEnabled and runs only after
            // the inserts, the deletes and UpdateEmptyTmpColumnsColumnId.
            if (isSavingHistoryEnabled)
                UpdateColumnRowIdTmpHistoryChanges(databaseId, updateId, internalTransaction);

            InsertColumnsChangesOnInsert(databaseId, updateId, internalTransaction);
            if (!appendOnlyImport)
                InsertColumnsChangesOnDeletionUpdate(databaseId, updateId, internalTransaction);

            // Runs last, after every change-recording step of this run.
            MergeReportsChangesOnColumnsChanged(databaseId, updateId, internalTransaction);
            // The body's result is a constant 0, and nothing the steps do feeds into it.
            return 0;
        }, transaction, maximumTransactionRunCount, timeBetweenTransactionsInMilliseconds);
    }

    /// <summary>
    /// This private step takes only the database id. SynchronizeColumns passes it a null
    /// transaction, so RunTransactionally gets no caller transaction here.
    /// </summary>
    private void UpdateColumnsEmptyExternalId(int databaseId, DbTransaction? transaction = null)
    {
        // Captured outside the lambda because inside it GetCurrentMethod would report the lambda's
        // own method rather than this one, and this value is what GetCommand receives.
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    private void UpdateColumnsEmptyParentExternalId(int databaseId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// Binds the current login user name as modified_by, read each time the command is built.
    /// </summary>
    public void UpdateColumns(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", Brivitro.Data.Base.Tools.LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    public void UpdateColumnsCustomFields(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }
    /// <summary>
    /// Reads the user name twice, once for created_by and once for modified_by, within the same
    /// command build.
    /// </summary>
    public void InsertColumns(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("created_by", Brivitro.Data.Base.Tools.LoginStrategy.GetUserName())
                .AddParameter("modified_by", Brivitro.Data.Base.Tools.LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    public void UpdateColumnsParentId(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", Brivitro.Data.Base.Tools.LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    public void UpdateColumnsParentIdOnExternalId(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", Brivitro.Data.Base.Tools.LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// SynchronizeColumns reaches this step only when appendOnlyImport is false, but as a public
    /// method it can also be called directly.
    /// </summary>
    public void DeleteColumns(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", Brivitro.Data.Base.Tools.LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// Binds REPORTS_OBJECT_TYPES through AddCustomParameter rather than AddParameter, using the
    /// list from GetListOfTypesStoredInReportsTable. UpdateSctFlags binds the same list the same
    /// way.
    /// </summary>
    public void UpdateTmpColumnsObjectIdColumnId(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    public void UpdateEmptyTmpColumnsColumnId(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// userId is bound under the name license_id, and product and productVersion are passed
    /// straight through.
    /// </summary>
    public void InsertColumnsTmpHistoryChanges(int databaseId, int updateId, int userId, string product,
        string productVersion, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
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
    /// SynchronizeColumns calls this only when history saving is enabled, after
    /// InsertColumnsTmpHistoryChanges and after the column inserts.
    /// </summary>
    public void UpdateColumnRowIdTmpHistoryChanges(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// In SynchronizeColumns this runs unconditionally, after InsertColumns and the parent id
    /// updates.
    /// </summary>
    public void InsertColumnsChangesOnInsert(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// In SynchronizeColumns this runs before UpdateColumns, so it precedes the column writes of
    /// the same run.
    /// </summary>
    public void InsertColumnsChangesOnUpdate(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// Gated by appendOnlyImport in SynchronizeColumns, like DeleteColumns, and runs after it.
    /// </summary>
    public void InsertColumnsChangesOnDeletionUpdate(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// Also binds REPORTS_OBJECT_TYPES. In SynchronizeColumns it runs after the history insert and
    /// before any change-recording step.
    /// </summary>
    public void UpdateSctFlags(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// The final step of SynchronizeColumns, binding only update_id and database_id like most of
    /// the other steps.
    /// </summary>
    public void MergeReportsChangesOnColumnsChanged(int databaseId, int updateId, DbTransaction? transaction = null)
    {
        var method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }, transaction);
    }
}
