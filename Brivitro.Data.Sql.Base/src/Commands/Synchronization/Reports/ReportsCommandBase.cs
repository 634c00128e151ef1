/*
 * Synchronizes the stored reports of one database with one update by running a fixed sequence of
 * database commands inside a single outer transaction. SynchronizeReport is the only public entry
 * point and decides, from its flags, which history, deletion and parent-object steps take part.
 * Each private helper wraps exactly one command in RunTransactionally, binds update_id,
 * database_id and any step-specific values, and executes it without reading results. All helpers
 * receive the same transaction handed out by RunTransactionallyRerunOnDeadlocks, so the steps
 * share one unit of work.
 */
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Enums;
using System;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Reports
{
    /// <summary>
    /// Generic over the connection type; the new() constraint on DbConnection lets the base class
    /// create connections of that type itself.
    /// </summary>
    public class ReportsCommandBase<ConnectionType> : CommandsBase<ConnectionType>, Brivitro.Data.Base.Interfaces.Synchronization.Reports.IReportsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Passes the configuration and the fixed string "Synchronization.Reports.Reports" to
        /// CommandsBase, so every instance works with that same name.
        /// </summary>
        public ReportsCommandBase(ConfigurationDataBase configurationData)
            : base(configurationData, $"Synchronization.Reports.Reports")
        {
        }

        /// <summary>
        /// The result is whatever RunTransactionallyRerunOnDeadlocks returns for the lambda, which
        /// itself always yields 0. The optional transaction is handed to that wrapper together with
        /// the retry count and timeout.
        /// </summary>
        public int SynchronizeReport(int databaseId, int updateId, int userId, string product, string productVersion, bool isSavingHistoryEnabled, bool hasParentObjects, DateTime? serverTime, bool appendOnlyImport, DbTransaction transaction = null)
        {
            // Both values go unchanged to RunTransactionallyRerunOnDeadlocks; changing them here
            // affects only this method.
            var maxNumberOfRetries = 10;
            var timeout = 30000;
            // A caller passing default(DateTime), which equals DateTime.MinValue, ends up sending
            // null as server_time to UpdateReports and InsertReports rather than that minimum
            // date.
            if (serverTime == DateTime.MinValue)
            {
                serverTime = null;
            }

            // If the wrapper reruns the lambda, every step below runs again from the first, so
            // each step must tolerate being repeated within a fresh attempt.
            return RunTransactionallyRerunOnDeadlocks(
                     internalTransaction =>
                     {
                         // Runs first, before the temporary rows are matched, and needs only the
                         // database id.
                         UpdateReportsEmptyExternalId(databaseId, internalTransaction);
                         // First of two passes over the same command: here sct_inserted is false,
                         // before any insert; the second pass, after InsertReports, sends true.
                         UpdateTmpReportsReportId(updateId, databaseId, false, internalTransaction);
                         // History rows are captured before UpdateReports runs, so they are
                         // written while the stored reports are still unchanged.
                         if (isSavingHistoryEnabled == true)
                         {
                             InsertReportsTmpHistoryChanges(updateId, databaseId, userId, product, productVersion, internalTransaction);
                         }
                         // Runs between the first id pass and the change-tracking insert, and
                         // takes only the update and database ids.
                         UpdateSctFlags(updateId, databaseId, internalTransaction);
                         InsertReportsChangesOnUpdate(updateId, databaseId, internalTransaction);
                         UpdateReports(updateId, databaseId, serverTime, internalTransaction);
                         UpdateReportsCustomFields(updateId, databaseId, internalTransaction);
                         // An append-only import skips this deletion step and, further down,
                         // InsertReportsChangesOnDeletionUpdate, so neither runs for such imports.
                         if (!appendOnlyImport)
                         {
                             DeleteReports(updateId, databaseId, internalTransaction);
                         }
                         // Runs after updates and deletions, and before the second id pass, with
                         // the same server_time value UpdateReports received.
                         InsertReports(updateId, databaseId, serverTime, internalTransaction);
                         UpdateTmpReportsReportId(updateId, databaseId, true, internalTransaction);
                         // Only runs when history was captured above, and only after the second id
                         // pass has run with sct_inserted set to true.
                         if (isSavingHistoryEnabled == true)
                         {
                             UpdateReportRowIdTmpHistoryChanges(updateId, databaseId, internalTransaction);
                         }
                         // Placed after InsertReports and the second id pass, unlike
                         // InsertReportsChangesOnUpdate, which runs before UpdateReports.
                         InsertReportsChangesOnInsert(updateId, databaseId, internalTransaction);
                         if (!appendOnlyImport)
                         {
                             InsertReportsChangesOnDeletionUpdate(updateId, databaseId, internalTransaction);
                         }
                         // The temporary-table parent step always runs before the one on the
                         // reports themselves.
                         if (hasParentObjects == true)
                         {
                             UpdateTmpReportsParentObject(updateId, databaseId, internalTransaction);
                             UpdateReportsParentObject(updateId, databaseId, internalTransaction);
                         }

                         // The constant result is the value the wrapper receives from each run of
                         // the lambda.
                         return 0;
                     }
                     , transaction
                     , maxNumberOfRetries
                     , timeout
                   );
        }

        /// <summary>
        /// Binds only database_id; no update_id is passed to this command.
        /// </summary>
        private void UpdateReportsEmptyExternalId(int databaseId, DbTransaction transaction = null)
        {
            // The MethodInfo of this method is what GetCommand receives, so every helper hands
            // over its own method rather than a command name.
            var method = MethodInfo.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();

            }, transaction);
        }

        /// <summary>
        /// modified_by comes from LoginStrategy.GetUserName() at call time, not from the userId
        /// passed to SynchronizeReport.
        /// </summary>
        private void UpdateReports(int updateId, int databaseId, DateTime? serverTime, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();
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

        /// <summary>
        /// Takes no user or time value, only the two ids.
        /// </summary>
        private void UpdateReportsCustomFields(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)

                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// LoginStrategy.GetUserName() is called twice, once for created_by and once for
        /// modified_by.
        /// </summary>
        private void InsertReports(int updateId, int databaseId, DateTime? serverTime, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();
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
        /// Called only when appendOnlyImport is false; it binds modified_by but no server_time.
        /// </summary>
        private void DeleteReports(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();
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
        /// The userId argument is bound under the parameter name license_id; product and
        /// productVersion are passed as given, including null.
        /// </summary>
        private void InsertReportsTmpHistoryChanges(int updateId, int databaseId, int userId, string product, string productVersion, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();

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
        /// Called only when history saving is enabled, after the second UpdateTmpReportsReportId
        /// pass.
        /// </summary>
        private void UpdateReportRowIdTmpHistoryChanges(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                  .AddParameter("update_id", updateId)
                  .AddParameter("database_id", databaseId)
                  .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// runAfterInsert is sent as sct_inserted: false for the pass before InsertReports, true
        /// for the pass after it.
        /// </summary>
        private void UpdateTmpReportsReportId(int updateId, int databaseId, bool runAfterInsert, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();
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
        /// Binds only the update and database ids and runs before any change-tracking insert.
        /// </summary>
        private void UpdateSctFlags(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();


            RunTransactionally(internalTransaction =>
                {
                    GetCommand(method, internalTransaction)
                        .AddParameter("update_id", updateId)
                        .AddParameter("database_id", databaseId)
                        .ExecuteNonQueryManaged();

                }, transaction);

        }

        /// <summary>
        /// Runs before UpdateReports within the same transaction.
        /// </summary>
        private void InsertReportsChangesOnUpdate(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();

            }, transaction);
        }

        /// <summary>
        /// Runs after InsertReports and after the second id pass.
        /// </summary>
        private void InsertReportsChangesOnInsert(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Called only when appendOnlyImport is false, after InsertReportsChangesOnInsert.
        /// </summary>
        private void InsertReportsChangesOnDeletionUpdate(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Called only when hasParentObjects is true, always before UpdateReportsParentObject.
        /// </summary>
        private void UpdateTmpReportsParentObject(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Last step of the sequence, called only when hasParentObjects is true.
        /// </summary>
        private void UpdateReportsParentObject(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();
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
