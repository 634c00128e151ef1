/*
 * Runs a fixed series of SQL commands that bring stored parameter rows in line with one
 * synchronization run, keyed by update_id and database_id, and looks up a single parameter id by
 * name. Each command method passes its own MethodBase to GetCommand and binds named values through
 * fluent extension calls. It then executes the command inside RunTransactionally, using the
 * transaction it was handed. SynchronizeParameters chains the private steps in one transaction
 * that is rerun on deadlocks, so the steps pass data to one another only through the database. Two
 * flags decide whether history rows are written and whether rows absent from the run are deleted.
 */
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Log;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Procedures
{
    /// <summary>
    /// Generic over the connection type so the same step sequence works with any DbConnection
    /// subclass that has a parameterless constructor, which the new() constraint requires.
    /// </summary>
    public class ParametersCommandsBase<ConnectionType>
        : IdCommands<ConnectionType>, Data.Base.Interfaces.Synchronization.Procedures.IParametersCommands
         where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The fixed string is handed to the base class together with the configuration; every
        /// command this class runs goes through GetCommand on that base.
        /// </summary>
        public ParametersCommandsBase(ConfigurationDataBase configurationData)
             : base(configurationData, "Synchronization.Procedures.Parameters")
        {

        }

        /// <summary>
        /// Returns null when the scalar query yields no usable value, since the result is read as
        /// int? rather than int.
        /// </summary>
        public int? GetParameterId(string name, int parameterId, DbTransaction transaction = null)
        {
            // GetCommand receives this method's own MethodBase, so renaming a command method
            // changes what GetCommand is given.
            var method = MethodBase.GetCurrentMethod();
            // The int argument is bound under the name procedure_id, not under a parameter-id
            // name, so callers must pass the value that the command expects for that slot.
            return GetCommand(method, transaction)
                .AddParameter("name", name)
                .AddParameter("procedure_id", parameterId)
                .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// userId reaches the database only through InsertParametersTmpHistoryChanges, where it is
        /// bound as license_id, so it has no effect when history saving is off.
        /// </summary>
        public int SynchronizeParameters(int databaseId, int updateId, int userId, string product, string productVersion, bool isSavingHistoryEnabled, bool appendOnlyMode, DbTransaction transaction = null)
        {
            const int sleepMillisecondsOnDeadlockError = 10;
            // With a 10 ms pause per retry, 30000 retries add up to about 300 seconds of pausing
            // before the helper stops rerunning.
            const int maximumRepeats = 30000;
            // All steps share internalTransaction, so each helper's RunTransactionally joins it
            // rather than opening its own. A deadlock anywhere reruns the whole sequence from the
            // first step.
            return RunTransactionallyRerunOnDeadlocks(internalTransaction =>
            {
                // Runs first because the later steps work on the temporary rows whose ids this
                // step fills in.
                UpdateTmpParametersProcedureIdParameterId(updateId, databaseId, internalTransaction);

                if (isSavingHistoryEnabled)
                {
                    // History rows are captured here, before any update, insert or delete touches
                    // the stored rows.
                    InsertParametersTmpHistoryChanges(updateId, databaseId, userId, product, productVersion, internalTransaction);
                }

                UpdateSctFlags(updateId, databaseId, internalTransaction);
                // The changes-on-update step is placed before UpdateParameters, which writes the
                // new values into the stored rows.
                InsertParametersChangesOnUpdate(updateId, databaseId, internalTransaction);
                UpdateParameters(updateId, databaseId, internalTransaction);
                UpdateParametersCustomFields(updateId, databaseId, internalTransaction);


                InsertParameters(updateId, databaseId, internalTransaction);

                if (!appendOnlyMode)
                {
                    // Skipped in append-only mode, so rows missing from this run are kept.
                    DeleteParameters(updateId, databaseId, internalTransaction);
                }

                // Placed after InsertParameters so that rows created in this run are present when
                // empty ids in the temporary rows are filled.
                UpdateEmptyTmpParametersParameterId(updateId, databaseId, internalTransaction);

                if (isSavingHistoryEnabled)
                {
                    // Depends on the previous step having filled the ids, so this history step
                    // must stay after it.
                    UpdateParameterRowIdTmpHistoryChanges(updateId, databaseId, internalTransaction);
                }

                InsertParametersChangesOnInsert(updateId, databaseId, internalTransaction);

                if (!appendOnlyMode)
                {
                    // Guarded by the same flag as DeleteParameters, so deletion changes are
                    // recorded only when deletion ran.
                    InsertParametersChangesOnDeletionUpdate(updateId, databaseId, internalTransaction);
                }

                // Runs last so that it sees every parameter change recorded by the earlier steps.
                MergeProceduresChangesOnParametersChanged(updateId, databaseId, internalTransaction);
                // The lambda's result carries no information; the caller gets whatever
                // RunTransactionallyRerunOnDeadlocks returns for it.
                return 0;
            }, transaction, sleepMillisecondsOnDeadlockError, maximumRepeats);
        }

        /// <summary>
        /// Stamps modified_by with the current login name, read at the moment the command is built.
        /// </summary>
        void UpdateParameters(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("modified_by", Data.Base.Tools.LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        void UpdateParametersCustomFields(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// Reads the login name twice, once for created_by and once for modified_by, so both
        /// columns get the same user unless GetUserName returns different values between the calls.
        /// </summary>
        void InsertParameters(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("created_by", Data.Base.Tools.LoginStrategy.GetUserName())
                    .AddParameter("modified_by", Data.Base.Tools.LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Set row.deleted to true on rows that were not synchronized
        /// </summary>
        void DeleteParameters(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("modified_by", Data.Base.Tools.LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// product and productVersion are passed through unchanged, so null strings reach the
        /// command as given.
        /// </summary>
        void InsertParametersTmpHistoryChanges(int updateId, int databaseId, int userId, string product, string productVersion, DbTransaction transaction = null)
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

        void UpdateParameterRowIdTmpHistoryChanges(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// Also binds the list returned by GetListOfTypesStoredInProceduresTable, through
        /// AddCustomParameter rather than AddParameter.
        /// </summary>
        void UpdateTmpParametersProcedureIdParameterId(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddCustomParameter("PROCEDURES_OBJECT_TYPES", GetListOfTypesStoredInProceduresTable())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Binds the same object-type list as UpdateTmpParametersProcedureIdParameterId, so both
        /// steps work against the same set of types.
        /// </summary>
        void UpdateEmptyTmpParametersParameterId(int updateId, int databaseId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("update_id", updateId)
                    .AddParameter("database_id", databaseId)
                    .AddCustomParameter("PROCEDURES_OBJECT_TYPES", GetListOfTypesStoredInProceduresTable())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Takes only the update and database ids. It runs before any change is logged or applied.
        /// </summary>
        void UpdateSctFlags(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// Takes only the two ids. It runs after the history capture and before the stored rows are
        /// updated.
        /// </summary>
        void InsertParametersChangesOnUpdate(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// Runs after inserts and after the temporary ids are filled, so it can refer to rows
        /// created in this run.
        /// </summary>
        void InsertParametersChangesOnInsert(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// Called only when appendOnlyMode is false.
        /// </summary>
        void InsertParametersChangesOnDeletionUpdate(int updateId, int databaseId, DbTransaction transaction = null)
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
        /// Public, so it can also be called outside SynchronizeParameters. If no transaction is
        /// passed, RunTransactionally is given null.
        /// </summary>
        public void MergeProceduresChangesOnParametersChanged(int updateId, int databaseId, DbTransaction transaction = null)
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
}
