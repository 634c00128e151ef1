/*
 * Synchronizes one database's procedure records from a staged import by running a fixed sequence
 * of SQL commands inside one transaction. SynchronizeProcedure is the entry point. It hands every
 * step the same transaction and runs the whole sequence through a rerun helper. Each step captures
 * its own MethodBase, passes it with the transaction to GetCommand, binds named parameters such as
 * update_id and database_id, and executes without reading results. Step order matters because
 * later steps rely on rows written by earlier ones. Three flags switch the history, deletion and
 * parent-object steps on or off. GetProcedureId is the only member that returns a queried value.
 */
using System;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Synchronization.Procedures;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Procedures
{
    /// <summary>
    /// Generic over the connection type, which must have a public parameterless constructor; all
    /// command creation and transaction handling come from IdCommands.
    /// </summary>
    public class ProceduresCommandsBase<ConnectionType> : IdCommands<ConnectionType>, IProceduresCommands where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Passes the configuration and a fixed string to the base class; this class keeps no state
        /// of its own, so every command depends only on these two values and the MethodBase each
        /// step supplies.
        /// </summary>
        public ProceduresCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Synchronization.Procedures.Procedures")
        {
        }

        /// <summary>
        /// Runs all synchronization steps for one update of one database in a single transaction,
        /// in an order that later steps depend on. If a caller passes its own transaction, it is
        /// handed on to the rerun helper.
        /// </summary>
        public int SynchronizeProcedure(int databaseId, int updateId, int userId, string product, string productVersion, bool isSavingHistoryEnabled, bool hasParentObjects, DateTime? serverTime, bool appendOnlyImport, DbTransaction transaction = null)
        {
            // These are handed to the rerun helper as its attempt count and its wait in
            // milliseconds, which is 30,000 ms or 30 seconds per wait.
            int retryAttempts = 10;
            int retryWaitTimeMilliseconds = 30000;
            // DateTime.MinValue is treated as "no time given", so the server_time parameter is
            // bound as null rather than the minimum date. A null serverTime also compares unequal
            // here and stays null.
            if (serverTime == DateTime.MinValue) serverTime = null;
            // The lambda receives the transaction the helper supplies and passes it to every step,
            // so all steps share it; if the helper reruns the work, the whole sequence starts
            // again from the first step.
            return RunTransactionallyRerunOnDeadlocks(internalTransaction =>
                {

                    UpdateProceduresEmptyExternalId(databaseId, internalTransaction);
                    // First id pass with sct_inserted false; it runs before InsertProcedures, so
                    // rows added later in this sequence are not yet present.
                    UpdateTmpProceduresProcedureId(updateId, databaseId, false, internalTransaction);

                    // History rows are written before UpdateProcedures and InsertProcedures touch
                    // the main data.
                    if (isSavingHistoryEnabled)
                    {
                        InsertProceduresTmpHistoryChanges(updateId, databaseId, userId, product, productVersion, internalTransaction);
                    }
                    // The flags and the change rows below are written before UpdateProcedures.
                    UpdateSctFlags(updateId, databaseId, internalTransaction);
                    InsertProceduresChangesOnUpdate(updateId, databaseId, internalTransaction);

                    UpdateProcedures(updateId, databaseId, serverTime, internalTransaction);
                    UpdateProceduresCustomFields(updateId, databaseId, internalTransaction);

                    // Inserting comes after updating, so the update step only sees rows that
                    // existed before this run.
                    InsertProcedures(updateId, databaseId, serverTime, internalTransaction);

                    // Append-only imports skip deletion; the matching deletion change step further
                    // down is skipped by the same flag.
                    if (!appendOnlyImport)
                        DeleteProcedures(updateId, databaseId, internalTransaction);

                    // Runs after InsertProcedures and any DeleteProcedures, so rows those steps
                    // wrote are present when it runs.
                    UpdateEmptyTmpProceduresProcedureId(updateId, databaseId, internalTransaction);
                    // Same flag as the first history step; it comes after the inserts, so the rows
                    // added this run exist before history row ids are updated.
                    if (isSavingHistoryEnabled)
                    {
                        UpdateProcedureRowIdTmpHistoryChanges(updateId, databaseId, internalTransaction);
                    }

                    InsertProceduresChangesOnInsert(updateId, databaseId, internalTransaction);
                    // Paired with DeleteProcedures above: both run, or neither does.
                    if (!appendOnlyImport)
                        InsertProceduresChangesOnDeletionUpdate(updateId, databaseId, internalTransaction);

                    // Parent-object links are updated last, temporary rows first and then the main
                    // rows, after all inserts and deletes are done.
                    if (hasParentObjects)
                    {
                        UpdateTmpProceduresParentObject(updateId, databaseId, internalTransaction);
                        UpdateProceduresParentObject(updateId, databaseId, internalTransaction);
                    }

                    // The work itself always yields 0; the method returns whatever the rerun
                    // helper hands back.
                    return 0;
                },
                transaction, retryAttempts, retryWaitTimeMilliseconds);
        }

        private void UpdateProceduresEmptyExternalId(int databaseId, DbTransaction transaction = null)
        {
            // Captured outside the lambda because, inside it, GetCurrentMethod would report the
            // lambda's own method instead of this one. Every step below uses the same pattern.
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Binds the current user from LoginStrategy as modified_by and the possibly null
        /// serverTime as server_time.
        /// </summary>
        private void UpdateProcedures(int updateId, int databaseId, DateTime? serverTime, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddParameter("server_time", serverTime)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        private void UpdateProceduresCustomFields(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// Calls LoginStrategy.GetUserName twice, once for created_by and once for modified_by.
        /// </summary>
        private void InsertProcedures(int updateId, int databaseId, DateTime? serverTime, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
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
        /// Called only when appendOnlyImport is false; the current user is bound as modified_by.
        /// </summary>
        private void DeleteProcedures(int updateId, int databaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// The userId argument is bound to the parameter named license_id, together with the
        /// product name and version strings.
        /// </summary>
        private void InsertProceduresTmpHistoryChanges(int updateId, int databaseId, int userId, string product, string productVersion, DbTransaction transaction = null)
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
        /// Takes only update_id and database_id; in SynchronizeProcedure it runs only when history
        /// saving is on.
        /// </summary>
        private void UpdateProcedureRowIdTmpHistoryChanges(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// Looks up the id of one procedure by name, schema, database and object type. Unlike the
        /// other steps, it calls GetCommand directly and is not wrapped in RunTransactionally.
        /// </summary>
        public int? GetProcedureId(int databaseId, ProcedureForSynchronization item, DbTransaction transaction = null)
        {
            // The cast on the null database_name gives the argument a string type, so AddParameter
            // can pick a typed overload. The scalar result is read as a nullable int.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("name", item.Name)
                .AddParameter("schema", item.Schema)
                .AddParameter("database_id", databaseId)
                .AddParameter("database_name", (string)null)
                .AddParameter("object_type", item.ObjectType)
                .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// The runAfterInsert argument is bound as sct_inserted; the only call in this class passes
        /// false.
        /// </summary>
        private void UpdateTmpProceduresProcedureId(int updateId, int databaseId, bool runAfterInsert, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("sct_inserted", runAfterInsert)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Public, so it can also be called on its own with a caller's transaction or with none.
        /// </summary>
        public void UpdateSctFlags(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// Runs after UpdateSctFlags and before UpdateProcedures in SynchronizeProcedure.
        /// </summary>
        public void InsertProceduresChangesOnUpdate(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// Runs after InsertProcedures and the second id pass in SynchronizeProcedure.
        /// </summary>
        public void InsertProceduresChangesOnInsert(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// In SynchronizeProcedure this is skipped for append-only imports, like DeleteProcedures.
        /// </summary>
        public void InsertProceduresChangesOnDeletionUpdate(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// The second id pass, called after inserts and deletes, unlike
        /// UpdateTmpProceduresProcedureId, which runs first.
        /// </summary>
        private void UpdateEmptyTmpProceduresProcedureId(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// Must run before UpdateProceduresParentObject, which follows it in SynchronizeProcedure
        /// when hasParentObjects is true.
        /// </summary>
        private void UpdateTmpProceduresParentObject(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// Last step of the sequence, run only when hasParentObjects is true.
        /// </summary>
        private void UpdateProceduresParentObject(int updateId, int databaseId, DbTransaction transaction = null)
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
