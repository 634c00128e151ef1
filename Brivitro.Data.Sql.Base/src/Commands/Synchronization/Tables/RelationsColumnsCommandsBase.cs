/*
 * Synchronizes relation columns for one database id and update id by running parameterized
 * non-query commands, each fetched through GetCommand with the calling method's MethodBase.
 * SynchronizeRelationColumns is the only public entry point. It runs a staging insert, then
 * update, insert and, unless append-only mode is on, delete, all inside one callback that is rerun
 * on deadlock. Every command receives update_id and database_id. The update, insert and delete
 * steps also receive the current user name.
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
    /// ConnectionType is only forwarded to IdCommands; any DbConnection subclass with a public
    /// parameterless constructor satisfies the constraint.
    /// </summary>
    public class RelationsColumnsCommandsBase<ConnectionType> : IdCommands<ConnectionType>, 
        IRelationsColumnsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Every command in this class is fetched under this one dotted key, told apart by the step
        /// method's MethodBase.
        /// </summary>
        public RelationsColumnsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Synchronization.Tables.Relations.Columns")
        {
        }

        /// <summary>
        /// The callback always yields 0, which is handed back to
        /// RunTransactionallyRerunOnDeadlocks. A supplied transaction goes to that helper, not
        /// straight to the steps.
        /// </summary>
        public int SynchronizeRelationColumns(int databaseId, int updateId, bool appendOnlyMode,
            DbTransaction transaction = null)
        {
            // Rerun limits: 10 repeats and 30000 ms, or 30 seconds, between them. Ten pauses alone
            // therefore total 300 seconds.
            const int maxRepeatsOnDeadlock = 10;
            const int millisecondsBetweenRepeats = 30000;
            return this.RunTransactionallyRerunOnDeadlocks(internalTransaction =>
                {
                    // The staging insert comes first, and its command takes only the two ids.
                    // Because every step shares internalTransaction, a rerun repeats this staging
                    // insert as well.
                    InsertStagingRelationsColumns(databaseId, updateId, internalTransaction);
                    UpdateRelationsColumns(databaseId, updateId, internalTransaction);
                    InsertRelationsColumns(databaseId, updateId, internalTransaction);
                    // When appendOnlyMode is true the delete command is not run at all.
                    if (!appendOnlyMode)
                    {
                        DeleteRelationsColumns(databaseId, updateId, internalTransaction);
                    }

                    // The 0 carries no count of affected rows.
                    return 0;
                }, transaction,
                maxRepeatsOnDeadlock, millisecondsBetweenRepeats);
        }

        /// <summary>
        /// The step methods are private, so they run only through SynchronizeRelationColumns and
        /// always get its internal transaction.
        /// </summary>
        private void InsertStagingRelationsColumns(int databaseId, int updateId, DbTransaction transaction = null)
        {
            // The MethodBase, not a literal name, picks the command inside GetCommand, so renaming
            // this method changes what GetCommand is given.
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction => GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged(), transaction);
        }

        private void UpdateRelationsColumns(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction => GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged(), transaction);
        }

        private void InsertRelationsColumns(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            // LoginStrategy.GetUserName() is called twice, once each for created_by and
            // modified_by.
            RunTransactionally(internalTransaction => GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged(), transaction);
        }

        private void DeleteRelationsColumns(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            // The delete command sends modified_by too, like the update step.
            RunTransactionally(internalTransaction => GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged(), transaction);
        }
    }
}
