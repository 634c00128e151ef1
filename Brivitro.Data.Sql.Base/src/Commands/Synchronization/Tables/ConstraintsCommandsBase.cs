/*
 * Synchronizes unique constraints for one database id and update id by running a fixed sequence of
 * parameterized non-query commands, each obtained from GetCommand with the calling method's
 * MethodBase. SynchronizeUniqueConstraints chains update, insert, optional delete and custom-field
 * update inside one transactional callback that is rerun on deadlock. The steps are also public
 * and can be called alone with an optional transaction. Every step sends update_id and
 * database_id; the update, insert and delete steps also send the current user name.
 */
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Tables
{
    /// <summary>
    /// ConnectionType must be a DbConnection subclass with a public parameterless constructor; this
    /// class only passes it on to IdCommands.
    /// </summary>
    public class ConstraintsCommandsBase<ConnectionType> : IdCommands<ConnectionType>, IConstraintsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The dotted key given to the base constructor is the same for all four commands; they
        /// differ only in the MethodBase handed to GetCommand.
        /// </summary>
        public ConstraintsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Synchronization.Tables.Constraints.Constraints")
        {
        }

        /// <summary>
        /// Returns whatever RunTransactionallyRerunOnDeadlocks yields for a callback that returns
        /// 0. The caller's transaction goes to that helper, and the steps use the transaction it
        /// passes in.
        /// </summary>
        public int SynchronizeUniqueConstraints(int databaseId, int updateId, bool appendOnlyMode,
            DbTransaction transaction = null)
        {
            // Deadlock rerun budget: 10 repeats with 30000 ms, or 30 seconds, between them, so ten
            // pauses alone add up to 300 seconds.
            const int maxRepeatsOnDeadlock = 10;
            const int millisecondsBetweenRepeats = 30000;
            return this.RunTransactionallyRerunOnDeadlocks(internalTransacton =>
                {
                    // All steps share internalTransacton, so a rerun of the callback repeats the
                    // whole sequence, not just the step that failed.
                    UpdateUniqueConstraints(databaseId, updateId, internalTransacton);
                    InsertUniqueConstraints(databaseId, updateId, internalTransacton);
                    // In append-only mode the delete command is skipped entirely; update and
                    // insert still run.
                    if (!appendOnlyMode)
                    {
                        DeleteUniqueConstraints(databaseId, updateId, internalTransacton);
                    }

                    // Runs last, after any delete, and unlike the other steps sends no user-name
                    // parameter.
                    UpdateUniqueConstraintsCustomFields(databaseId, updateId, internalTransacton);
                    return 0;
                }, transaction,
                maxRepeatsOnDeadlock, millisecondsBetweenRepeats);
        }

        public void UpdateUniqueConstraints(int databaseId, int updateId, DbTransaction transaction = null)
        {
            // GetCommand is given this method's MethodBase rather than a command name, so renaming
            // the method changes what it receives.
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction => GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged(), transaction);
        }

        public void UpdateUniqueConstraintsCustomFields(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction => GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged(), transaction);
        }

        public void InsertUniqueConstraints(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            // created_by and modified_by both come from LoginStrategy.GetUserName(), which is
            // called once for each parameter.
            RunTransactionally(internalTransaction => GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged(), transaction);
        }

        public void DeleteUniqueConstraints(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction => GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged(), transaction);
        }
    }
}
