/*
 * Synchronizes relations for one database id and update id by running parameterized non-query
 * commands, each looked up through GetCommand with the calling method's MethodBase.
 * SynchronizeRelations runs a staging insert, update, custom-field update, insert and, unless
 * appendOnlyImport is set, delete, all in one callback that is rerun on deadlock and shares its
 * transaction. Each step is also public and takes an optional transaction, so it can be run alone.
 * All commands get update_id and database_id. Update, insert and delete also get the current user
 * name.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Tables
{
    /// <summary>
    /// ConnectionType is just forwarded to IdCommands and must be a DbConnection subclass with a
    /// public parameterless constructor.
    /// </summary>
    public class RelationsCommandsBase<ConnectionType> : IdCommands<ConnectionType>, IRelationsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// One dotted key covers all five commands; the step's MethodBase tells them apart.
        /// </summary>
        public RelationsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Synchronization.Tables.Relations.Relations")
        {
        }

        /// <summary>
        /// Here the append-only flag is named appendOnlyImport, but it plays the same role: when
        /// true, only the delete is skipped. The method returns the helper's result for a callback
        /// that yields 0.
        /// </summary>
        public int SynchronizeRelations(int databaseId, int updateId, bool appendOnlyImport, DbTransaction transaction = null)
        {
            // Up to 10 repeats with 30000 ms, or 30 seconds, between them; ten pauses come to 300
            // seconds.
            const int maxRepeatsOnDeadlock = 10;
            const int millisecondsBetweenRepeats = 30000;
            return this.RunTransactionallyRerunOnDeadlocks(internalTransaction =>
                {
                    // Because all steps use internalTransaction, a deadlock rerun restarts from
                    // this staging insert and runs every step again.
                    InsertStagingRelationsTables(databaseId, updateId, internalTransaction);
                    UpdateRelations(databaseId, updateId, internalTransaction);
                    // Custom fields are updated after the relation update but before the insert.
                    // Unlike in the constraints sequence, they are not updated last.
                    UpdateRelationsCustomFields(databaseId, updateId, internalTransaction);
                    InsertRelations(databaseId, updateId, internalTransaction);
                    // With appendOnlyImport true, DeleteRelations is never called.
                    if (!appendOnlyImport)
                    {
                        DeleteRelations(databaseId, updateId, internalTransaction);
                    }

                    return 0;
                }, transaction,
                maxRepeatsOnDeadlock, millisecondsBetweenRepeats);
        }

        /// <summary>
        /// Sends only the two ids, with no user name.
        /// </summary>
        public void InsertStagingRelationsTables(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction => GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged(), transaction);
        }

        public void UpdateRelations(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction => GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged(), transaction);
        }

        /// <summary>
        /// Like the staging insert, this command takes no user-name parameter.
        /// </summary>
        public void UpdateRelationsCustomFields(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction => GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged(), transaction);
        }

        public void InsertRelations(int databaseId, int updateId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            // created_by and modified_by are filled from two separate LoginStrategy.GetUserName()
            // calls.
            RunTransactionally(internalTransaction => GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("database_id", databaseId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged(), transaction);

        }

        /// <summary>
        /// Runs only when appendOnlyImport is false inside SynchronizeRelations, but when called
        /// directly it has no such check.
        /// </summary>
        public void DeleteRelations(int databaseId, int updateId, DbTransaction transaction = null)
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
