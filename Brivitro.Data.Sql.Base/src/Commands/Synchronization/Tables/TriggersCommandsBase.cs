/*
 * Synchronizes trigger metadata for one database and one update by running a fixed sequence of
 * parameterized database commands. SynchronizeTriggers is the entry point: inside one transaction
 * it calls the other public methods in an order where later steps rely on rows written by earlier
 * ones. Two flags decide whether history rows are written and whether existing triggers may be
 * deleted. Each step method can also run alone. Each passes its own MethodBase to GetCommand, adds
 * the database and update ids plus any extra values, and executes without reading results.
 */
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Tools;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Tables
{
    /// <summary>
    /// Differs from the other synchronization command classes only in the key handed to the base
    /// and in the step methods below, all of which share the same command pattern.
    /// </summary>
    public class TriggersCommandsBase<ConnectionType> : IdCommands<ConnectionType>, ITriggersCommands where ConnectionType : DbConnection, new()
    {
        public TriggersCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Synchronization.Tables.Triggers")
        { }

        /// <summary>
        /// Step order matters. The trigger ids on temporary rows are resolved first, while history
        /// is captured before the live triggers change. Deletion comes before insertion, and
        /// insert-related bookkeeping comes after InsertTriggers.
        /// </summary>
        public int SynchronizeTriggers(int databaseId, int updateId, int userId, string product, string productVersion, bool isSavingHistoryEnabled, bool appendOnlyImport, DbTransaction transaction = null)
        {
            // These two values are passed unchanged to RunTransactionallyRerunOnDeadlocks along
            // with the delegate and caller's transaction.
            int retriesOnError = 10;
            int millisecondsTimeout = 30000;

            // The whole sequence is a single delegate, so anything the helper repeats repeats
            // every step, including the optional ones. All steps receive internalTransaction, so
            // they share one transaction.
            return RunTransactionallyRerunOnDeadlocks<int>((internalTransaction) =>
            {
                UpdateTmpTriggersTableIdTriggerId(databaseId, updateId, internalTransaction);

                if (isSavingHistoryEnabled)
                {
                    // The history snapshot is taken here, before UpdateTriggers, DeleteTriggers
                    // and InsertTriggers touch the live rows.
                    InsertTriggersTmpHistoryChanges(databaseId, updateId, userId, product, productVersion, internalTransaction);
                }

                UpdateSctFlags(databaseId, updateId, internalTransaction);

                InsertTriggersChangesOnUpdate(databaseId, updateId, internalTransaction);

                UpdateTriggers(databaseId, updateId, internalTransaction);

                UpdateTriggersCustomFields(databaseId, updateId, internalTransaction);

                if (!appendOnlyImport)
                {
                    // An append-only import skips this, so triggers absent from the incoming data
                    // survive. The matching deletion change records at the later appendOnlyImport
                    // check are skipped too.
                    DeleteTriggers(databaseId, updateId, internalTransaction);
                }

                InsertTriggers(databaseId, updateId, internalTransaction);

                // Placed after InsertTriggers so that temporary rows for newly inserted triggers
                // can be given ids that did not exist before.
                UpdateEmptyTmpTriggersTableIdTriggerId(databaseId, updateId, internalTransaction);

                if (isSavingHistoryEnabled)
                {
                    // Runs after InsertTriggers, when new rows exist for the history entries
                    // captured earlier to refer to.
                    UpdateTriggersRowIdTmpHistoryChanges(databaseId, updateId, internalTransaction);
                }

                InsertTriggersChangesOnInsert(databaseId, updateId, internalTransaction);

                if (!appendOnlyImport)
                {
                    InsertTriggersChangesOnDeletionUpdate(databaseId, updateId, internalTransaction);
                }

                // Last step, so it sees the trigger changes from every step above.
                MergeTablesChangesOnTriggersChanged(databaseId, updateId, internalTransaction);

                // The delegate's result is always 0. SynchronizeTriggers returns whatever the
                // helper returns.
                return 0;
            }, transaction, retriesOnError, millisecondsTimeout);
        }

        /// <summary>
        /// The acting user comes from LoginStrategy, not from a caller argument.
        /// </summary>
        public void UpdateTriggers(int databaseId, int updateId, DbTransaction transaction = null)
        {
            // Captured outside the lambda because GetCurrentMethod called inside it would report
            // the lambda rather than UpdateTriggers. The same pattern appears in every step
            // method.
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        public void UpdateTriggersCustomFields(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// created_by and modified_by come from two separate GetUserName calls, each with the same
        /// call and no argument.
        /// </summary>
        public void InsertTriggers(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Like InsertTriggers and UpdateTriggers, this records the acting user from LoginStrategy
        /// as modified_by.
        /// </summary>
        public void DeleteTriggers(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// The userId argument is sent under the parameter name license_id. The product and version
        /// strings are passed as given.
        /// </summary>
        public void InsertTriggersTmpHistoryChanges(int databaseId, int updateId, int userId, string product,
            string productVersion, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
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
        /// Called after InsertTriggers in SynchronizeTriggers, so it depends on
        /// InsertTriggersTmpHistoryChanges having run earlier in the same transaction.
        /// </summary>
        public void UpdateTriggersRowIdTmpHistoryChanges(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Takes only the two ids. It runs first in SynchronizeTriggers, ahead of the history,
        /// update, delete and insert steps.
        /// </summary>
        public void UpdateTmpTriggersTableIdTriggerId(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Same parameters as UpdateTmpTriggersTableIdTriggerId, but SynchronizeTriggers calls it
        /// after InsertTriggers rather than before the other steps.
        /// </summary>
        public void UpdateEmptyTmpTriggersTableIdTriggerId(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Runs after the optional history step and before InsertTriggersChangesOnUpdate and
        /// UpdateTriggers in SynchronizeTriggers.
        /// </summary>
        public void UpdateSctFlags(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Called before UpdateTriggers, so its command runs against the trigger rows as they stood
        /// before this update applied.
        /// </summary>
        public void InsertTriggersChangesOnUpdate(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Called after InsertTriggers and UpdateEmptyTmpTriggersTableIdTriggerId in
        /// SynchronizeTriggers.
        /// </summary>
        public void InsertTriggersChangesOnInsert(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// SynchronizeTriggers calls this only when appendOnlyImport is false, matching the
        /// DeleteTriggers call.
        /// </summary>
        public void InsertTriggersChangesOnDeletionUpdate(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// When run alone, it depends on the caller having already executed the trigger steps for
        /// the same databaseId and updateId.
        /// </summary>
        public void MergeTablesChangesOnTriggersChanged(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }
    }
}
