/*
 * Synchronizes the stored report parameters for one update and one database by running a fixed
 * sequence of SQL commands, each obtained through the inherited GetCommand and executed as a
 * non-query. SynchronizeParameters is the entry point: it opens one transaction that is retried on
 * deadlocks and passes that same transaction to every step, so the steps succeed or fail as one
 * unit. Every step binds update_id and database_id, and some also bind the current user name or
 * product details. The steps share no fields, so they depend on one another only through the
 * transaction and the order of the calls. GetParameterId is a separate lookup of one value by
 * parameter name and report id.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Synchronization.Reports;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Reports
{
    /// <summary>
    /// ConnectionType fixes the provider's DbConnection type, and the new() constraint requires it
    /// to have a parameterless constructor.
    /// </summary>
    public class ReportsParametersCommandBase<ConnectionType> : IdCommands<ConnectionType>,
        IReportsParametersCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The fixed name is handed to the base together with the configuration, and every command
        /// in this class is fetched through that base.
        /// </summary>
        public ReportsParametersCommandBase(ConfigurationDataBase configurationData) :
            base(configurationData, "Synchronization.Reports.Parameters")
        {
        }

        /// <summary>
        /// GetCurrentMethod is called directly in this method's body, so it identifies
        /// GetParameterId itself. The scalar is read as int?, so callers must handle a null result.
        /// </summary>
        public int? GetParameterId(string name, int reportId, DbTransaction transaction = null)
        {
            return this.GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).AddParameter("name", name)
                                    .AddParameter("report_id", reportId)
                                    .ExecuteScalarManaged<int?>();
        }

        public int SynchronizeParameters(int databaseId, int updateId, int userId, string product, string productVersion, bool isSavingHistoryEnabled,
                                        bool appendOnlyImport, DbTransaction transaction = null)
        {
            // These values are passed unchanged to RunTransactionallyRerunOnDeadlocks as its
            // repeat count (10) and interval (30000).
            int numberOfDeadlockRepeats = 10;
            int deadlockInterval = 30000;

            // Each step receives internalTransaction rather than the caller's transaction, so all
            // of them share one transaction. The lambda's return value of 0 carries no data.
            return RunTransactionallyRerunOnDeadlocks((internalTransaction) =>
            {
                // This step runs first, before any history, flag or change step reads the
                // temporary parameter rows.
                UpdateTmpParametersReportIdParameterId(updateId, databaseId, internalTransaction);

                // When history is enabled, its snapshot is taken before any stored parameter row
                // is updated, inserted or deleted.
                if (isSavingHistoryEnabled)
                    InsertParametersTmpHistoryChanges(updateId, databaseId, userId, product, productVersion, internalTransaction);
                
                UpdateSctFlags(updateId, databaseId, internalTransaction);
                // This change record is written before UpdateParameters, so it runs against the
                // stored rows as they were before this update's values were written.
                InsertParametersChangesOnUpdate(updateId, databaseId, internalTransaction);

                UpdateParameters(updateId, databaseId, internalTransaction);
                UpdateParametersCustomFields(updateId, databaseId, internalTransaction);
                // Inserts run after both update steps, so the two update commands never see the
                // rows added here.
                InsertParameters(updateId, databaseId, internalTransaction);
                
                // When appendOnlyImport is true, no parameters are deleted, and the matching
                // deletion change step further down is skipped as well.
                if (!appendOnlyImport)
                    DeleteParameters(updateId, databaseId, internalTransaction);

                // This step runs after InsertParameters and any deletion. The history row-id
                // update and the insert change record both follow it.
                UpdateEmptyTmpParametersParameterId(updateId, databaseId, internalTransaction);
                if (isSavingHistoryEnabled)
                    UpdateParameterRowIdTmpHistoryChanges(updateId, databaseId, internalTransaction);
                
                InsertParametersChangesOnInsert(updateId, databaseId, internalTransaction);

                if (!appendOnlyImport)
                    InsertParametersChangesOnDeletionUpdate(updateId, databaseId, internalTransaction);
                
                // The merge runs last, after every parameter write and every change record for
                // this update.
                MergeReportsChangesOnParametersChanged(updateId, databaseId, internalTransaction);
                return 0;
            },
            transaction, numberOfDeadlockRepeats, deadlockInterval);
        }

        private void UpdateParameters(int updateId, int databaseId, DbTransaction transaction = null)
        {
            // The method is captured before entering the lambda because GetCurrentMethod called
            // inside the lambda would report the lambda, not UpdateParameters. Every private step
            // below follows the same pattern, so renaming a step changes the value given to
            // GetCommand.
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                // modified_by is read from LoginStrategy when this step runs, not when
                // SynchronizeParameters starts.
                this.GetCommand(thisMethod, internalTransaction).AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId).AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// This step binds only the update and database ids, with no user name, and runs between
        /// UpdateParameters and InsertParameters.
        /// </summary>
        private void UpdateParametersCustomFields(int updateId, int databaseId, DbTransaction transaction = null)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                this.GetCommand(thisMethod, internalTransaction).AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        private void InsertParameters(int updateId, int databaseId, DbTransaction transaction = null)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                // The user name is fetched twice, once for created_by and once for modified_by.
                this.GetCommand(thisMethod, internalTransaction).AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId).AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// This is called only when appendOnlyImport is false. It binds modified_by in addition to
        /// the two ids.
        /// </summary>
        private void DeleteParameters(int updateId, int databaseId, DbTransaction transaction = null)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                this.GetCommand(thisMethod, internalTransaction).AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId).AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// userId is bound to the license_id parameter, while product and productVersion pass
        /// through unchanged.
        /// </summary>
        private void InsertParametersTmpHistoryChanges(int updateId, int databaseId, int userId, string product, string productVersion, DbTransaction transaction = null)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                this.GetCommand(thisMethod, internalTransaction).AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("license_id", userId)
                    .AddParameter("product", product)
                    .AddParameter("product_version", productVersion)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// This is called only when history is enabled, and only after the empty temporary
        /// parameter ids have been updated.
        /// </summary>
        private void UpdateParameterRowIdTmpHistoryChanges(int updateId, int databaseId, DbTransaction transaction = null)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                this.GetCommand(thisMethod, internalTransaction).AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        private void UpdateTmpParametersReportIdParameterId(int updateId, int databaseId, DbTransaction transaction = null)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                // The list of types is evaluated again on each call and passed through
                // AddCustomParameter rather than AddParameter.
                this.GetCommand(thisMethod, internalTransaction).AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// This runs after the optional history snapshot and before any change record or parameter
        /// write.
        /// </summary>
        private void UpdateSctFlags(int updateId, int databaseId, DbTransaction transaction = null)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                this.GetCommand(thisMethod, internalTransaction).AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Its position before UpdateParameters is what separates it from the insert and deletion
        /// change steps, which run after the writes.
        /// </summary>
        private void InsertParametersChangesOnUpdate(int updateId, int databaseId, DbTransaction transaction = null)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                this.GetCommand(thisMethod, internalTransaction).AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        private void UpdateEmptyTmpParametersParameterId(int updateId, int databaseId, DbTransaction transaction = null)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                this.GetCommand(thisMethod, internalTransaction).AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        private void InsertParametersChangesOnInsert(int updateId, int databaseId, DbTransaction transaction = null)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                this.GetCommand(thisMethod, internalTransaction).AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// This is skipped together with DeleteParameters when appendOnlyImport is true.
        /// </summary>
        private void InsertParametersChangesOnDeletionUpdate(int updateId, int databaseId, DbTransaction transaction = null)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                this.GetCommand(thisMethod, internalTransaction).AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// This is the only public step. When it is called outside SynchronizeParameters, the
        /// optional transaction is passed straight to RunTransactionally.
        /// </summary>
        public void MergeReportsChangesOnParametersChanged(int updateId, int databaseId, DbTransaction transaction = null)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                this.GetCommand(thisMethod, internalTransaction).AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }
    }
}
