using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using System;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Tables
{
    /// <summary>
    /// Class containing commands for database synchronization - actions with tables.
    /// </summary>
    /// <typeparam name="ConnectionType">Type of the connection.</typeparam>
    public class TablesCommandsBase<ConnectionType> : Commands.Common.CommandsBase<ConnectionType>, ITablesCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TablesCommandsBase{ConnectionType}"/> class.
        /// </summary>
        /// <param name="configurationData">The configuration data.</param>
        public TablesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData,
            commandsPrefix: $@"Synchronization.Tables.Tables")
        {
        }
        /// <summary>
        /// Synchronizes the table.
        /// </summary>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="product">The product.</param>
        /// <param name="productVersion">The product version.</param>
        /// <param name="isSavingHistoryEnabled">if set to <c>true</c> enables saving history.</param>
        /// <param name="hasParentObjects">Column object_parent_id exist in DB - 1, Not exist - 0 </param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        public int SynchronizeTable(int databaseId, int updateId, int userId, string product,
            string productVersion, bool isSavingHistoryEnabled, bool hasParentObjects, DateTime? serverTime, bool appendOnlyImport, DbTransaction transaction = null)
        {
            // Worst case, with every attempt deadlocking, the caller waits about 10 × 30 s = 300 s
            // in delays alone before the failure is passed up.
            var maxRetries = 10;
            var retryDelayMs = 30000; // 30 seconds
            // DateTime.MinValue is treated the same as no value, so callers that pass
            // default(DateTime) get null sent as server_time rather than the year 1 timestamp.
            if (serverTime == DateTime.MinValue)
                serverTime = null;
            // Every step below runs inside one transaction; when the caller passes null a
            // transaction is opened just for this synchronization, and on a deadlock the whole
            // sequence is run again, up to 10 times with a 30 second wait, so each step has to
            // give the same result when repeated from the start.
            return RunTransactionallyRerunOnDeadlocks(internalTransaction =>
            {
                // This runs before the matching step, so any external id change it makes is in
                // place when staged rows are matched.
                UpdateTablesEmptyExternalId(updateId, databaseId, internalTransaction);
                // Staged rows have to be matched to existing table ids before history, flags,
                // change logging, updates and deletes run, because all of those steps come after
                // this one and are keyed by update_id and database_id.
                UpdateTmpTablesTableId(updateId, databaseId, internalTransaction);
                if (isSavingHistoryEnabled)
                {
                    // History is recorded before UpdateTables and DeleteTables change the stored
                    // rows, so the snapshot captures them as they were before this import.
                    InsertTablesTmpHistoryChanges(updateId, databaseId, userId, product, productVersion, internalTransaction);
                }
                UpdateSctFlags(updateId, databaseId, internalTransaction);
                // Update changes are logged before UpdateTables writes the new values; running it
                // later would leave the stored rows the same as the staged ones.
                InsertTablesChangesOnUpdate(updateId, databaseId, internalTransaction);
                UpdateTables(updateId, databaseId, serverTime, internalTransaction);
                UpdateTablesCustomFields(updateId, databaseId, internalTransaction);
                // In append-only imports existing tables that are missing from the staged data are
                // kept, and their deletion changes below are not logged either.
                if (!appendOnlyImport)
                    DeleteTables(updateId, databaseId, internalTransaction);
                // Inserts come after deletes, so rows added in this run are never picked up by the
                // delete statement of the same run.
                InsertTables(updateId, databaseId, serverTime, internalTransaction);

                // Staged rows that had no match only get a table id after InsertTables has created
                // their rows; every step after this depends on that id.
                UpdateEmptyTmpTablesTableId(updateId, databaseId, internalTransaction);
                if (isSavingHistoryEnabled)
                {
                    // History rows written before the insert could not hold ids for new tables, so
                    // this fills in those ids after UpdateEmptyTmpTablesTableId has assigned them.
                    UpdateTableRowIdTmpHistoryChanges(updateId, databaseId, internalTransaction);
                }
                // Insert changes are logged only after the new rows and their ids exist.
                InsertTablesChangesOnInsert(updateId, databaseId, internalTransaction);
                if (!appendOnlyImport)
                    InsertTablesChangesOnDeletionUpdate(updateId, databaseId, internalTransaction);
                // Run only when the column object_parent_id exists; otherwise these statements
                // would refer to a column the database does not have.
                if (hasParentObjects)
                {
                    // The parent object ids on the staged rows are filled first, then copied to
                    // the stored tables by the next step, so the two must stay in this order.
                    UpdateTmpTablesParentObject(updateId, databaseId, internalTransaction);
                    UpdateTablesParentObject(updateId, databaseId, internalTransaction);
                }

                // The returned value is always 0; callers get no row counts from this method.
                return 0;
            }, transaction, maxRetries, retryDelayMs);
        }


        /// <summary>
        /// Updates the tables empty external identifier.
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        private void UpdateTablesEmptyExternalId(int updateId, int databaseId, DbTransaction transaction = null)
        {
            // The method from the call stack chooses which statement GetCommand loads from the
            // Synchronization.Tables.Tables subfolder, so renaming this method also changes which
            // statement runs.
            MethodBase method = MethodBase.GetCurrentMethod();

            // If a transaction is passed in, the statement joins it; if null is passed, it runs in
            // a transaction of its own.
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Updates the tables changes.
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="serverTime">Current time on the server side</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        private void UpdateTables(int updateId, int databaseId, DateTime? serverTime, DbTransaction transaction = null)
        {
            // The method name chooses the statement, as it does in every helper here.
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                // server_time may be null here when the caller passed none or DateTime.MinValue.
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddParameter("server_time", serverTime)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Updates the tables custom fields.
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        private void UpdateTablesCustomFields(int updateId, int databaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("forbidden_cf_name", "field0")
                    .ExecuteNonQueryManaged();
            }, transaction);
        }


        /// <summary>
        /// Deletes the tables.
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        private void DeleteTables(int updateId, int databaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                // modified_by takes the user name from LoginStrategy at the time of the call, not
                // from userId.
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Inserts the tables.
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="serverTime">Current time on the server side</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        private void InsertTables(int updateId, int databaseId, DateTime? serverTime, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                // created_by and modified_by both come from the same user name lookup, so newly
                // inserted rows start with the same creator and modifier.
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddParameter("server_time", serverTime)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Inserts the tables history changes in temp table
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="product">The product (e.g. EDE DBA).</param>
        /// <param name="productVersion">The product version.</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        private void InsertTablesTmpHistoryChanges(int updateId, int databaseId, int userId, string product, string productVersion, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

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
        /// Update history changes table row id
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        private void UpdateTableRowIdTmpHistoryChanges(int updateId, int databaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Update temp tables table ID
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        private void UpdateTmpTablesTableId(int updateId, int databaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Update temp tmp_tables table ID
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        private void UpdateEmptyTmpTablesTableId(int updateId, int databaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Updates the SCT flags.
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        public void UpdateSctFlags(int updateId, int databaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Inserts the tables changes.
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        public void InsertTablesChangesOnUpdate(int updateId, int databaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                // This step, the insert step and the delete step all receive the same
                // TABLES_OBJECT_TYPES list, so the change log is limited to the same object types
                // as the flag update.
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }


        /// <summary>
        /// Inserts the tables changes.
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        public void InsertTablesChangesOnInsert(int updateId, int databaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }


        /// <summary>
        /// Inserts the table changes affected by deletion or update.
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>

        public void InsertTablesChangesOnDeletionUpdate(int updateId, int databaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                // When the import is append-only, SynchronizeTable never calls this; it is public,
                // so other callers can still run it on their own.
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Tmp table empty parent_object_id fill
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        private void UpdateTmpTablesParentObject(int updateId, int databaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Table parent_object_id fill
        /// </summary>
        /// <param name="updateId">The update identifier.</param>
        /// <param name="databaseId">The database identifier.</param>
        /// <param name="transaction">Database transaction to use, or null if it should be one just for this synchronization part</param>
        private void UpdateTablesParentObject(int updateId, int databaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }
    }
}
