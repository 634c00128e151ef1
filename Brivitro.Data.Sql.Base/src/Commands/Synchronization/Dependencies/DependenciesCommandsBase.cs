/*
 * Merges a batch of dependency records into stored dependency data in one transactional sequence.
 * SynchronizeDependencies bulk-copies the incoming items into the tmp_import_dependencies table,
 * with each row stamped with the update id. It then runs a fixed series of commands that receive
 * that same update id: three that adjust the staged rows, an update and an insert of stored
 * dependencies, an optional delete scoped by host and database, and a final referenced-type
 * update. Every step runs on the transaction handed out by RunTransactionally, and every command
 * is fetched through GetCommand with the calling method's own MethodBase.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Synchronization.Dependencies; 
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;

#nullable disable warnings

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Dependencies;

/// <summary>
/// SynchronizeDependencies is the only public member; every other method is a private step of that
/// one sequence.
/// </summary>
public class DependenciesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDependenciesCommands where ConnectionType : DbConnection, new()
{
    /// <summary>
    /// The "Synchronization.Dependencies" string goes to CommandsBase together with the
    /// configuration, and each command this class runs is obtained through that base.
    /// </summary>
    public DependenciesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Synchronization.Dependencies")
    {

    }

    /// <summary>
    /// The caller's transaction, or null when none is given, is passed to RunTransactionally, and
    /// each step then uses the internal transaction it hands back.
    /// </summary>
    public void SynchronizeDependencies(
        string host,
        string databaseName,
        DependencyForSynchronization[] items,
        int updateId,
        bool appendOnlyImport,
        DbTransaction transaction = null)
    {
        RunTransactionally((internalTransaction) =>
        {
            // Staging has to come first because the later steps receive no item data. The only
            // value tying them to this batch is updateId, which this insert writes into every
            // staged row.
            InsertDependenciesForSynchronization(items, updateId, internalTransaction);
            UpdateTmpDependenciesDependencyId(updateId, internalTransaction);
            UpdateTmpDependenciesDatabaseIds(updateId, internalTransaction);
            UpdateTmpDependenciesDependencyType(updateId, internalTransaction);
            // Stored rows are updated before new ones are inserted, both keyed by updateId. The
            // user names for modified_by and created_by are read from LoginStrategy at call time.
            UpdateDependencies(updateId, internalTransaction);
            InsertDependencies(updateId, internalTransaction);
            // With appendOnlyImport set to true, the delete step is skipped and the sequence only
            // runs update and insert commands.
            if (!appendOnlyImport)
            {
                DeleteDependencies(host, databaseName, updateId, internalTransaction);
            }
            UpdateDependenciesReferencedType(updateId, internalTransaction);

            // The lambda's result is discarded, because SynchronizeDependencies returns void.
            return 0;
        }, transaction);
    }

    private void InsertDependenciesForSynchronization(DependencyForSynchronization[] items, int updatedId, DbTransaction transaction = null)
    {
        // Each AddField maps one staging column to a selector over an item, taking server,
        // database, schema, type and name from both the referencing and the referenced object. The
        // update_id selector ignores the item and returns updatedId, so every row of one call
        // carries the same value, for example 42 for all 500 items.
        CreateBulkInsertOperation<DependencyForSynchronization>("tmp_import_dependencies")
            .AddField("referencing_server", typeof(string), x => x.ReferencingObject.Server)
            .AddField("referencing_database", typeof(string), x => x.ReferencingObject.Database)
            .AddField("referencing_schema", typeof(string), x => x.ReferencingObject.Schema)
            .AddField("referencing_type", typeof(string), x => x.ReferencingObject.Type)
            .AddField("referencing_name", typeof(string), x => x.ReferencingObject.Name)
            .AddField("referenced_server", typeof(string), x => x.ReferencedObject.Server)
            .AddField("referenced_database", typeof(string), x => x.ReferencedObject.Database)
            .AddField("referenced_schema", typeof(string), x => x.ReferencedObject.Schema)
            .AddField("referenced_type", typeof(string), x => x.ReferencedObject.Type)
            .AddField("referenced_name", typeof(string), x => x.ReferencedObject.Name)
            .AddField("is_caller_dependent", typeof(string), x => x.IsCallerDependent)
            .AddField("is_ambiguous", typeof(string), x => x.IsAmbiguous)
            .AddField("dependency_type", typeof(string), x => x.DependencyType)
            .AddField("update_id", typeof(string), x => updatedId)
            .BulkInsertObjects(items, transaction);
    }

    private void UpdateTmpDependenciesDependencyId(int updateId, DbTransaction transaction = null)
    {
        // GetCommand receives this method's own MethodBase, so renaming the method changes what
        // the command lookup gets; update_id is the only parameter.
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("update_id", updateId)
            .ExecuteNonQueryManaged();
    }

    private void UpdateDependencies(int updateId, DbTransaction transaction = null)
    {
        // modified_by is read again here, so each step records the user name current at its own
        // call.
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("update_id", updateId)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
    }

    private void UpdateTmpDependenciesDatabaseIds(int updateId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("update_id", updateId)
            .ExecuteNonQueryManaged();
    }

    private void UpdateTmpDependenciesDependencyType(int updateId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("update_id", updateId)
            .ExecuteNonQueryManaged();
    }

    private void InsertDependencies(int updateId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("update_id", updateId)
            .AddParameter("created_by", LoginStrategy.GetUserName())
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
    }

    private void DeleteDependencies(string host, string databaseName, int updateId, DbTransaction transaction = null)
    {
        // update_id, host and database_name are all passed, so the delete is narrowed to one host
        // and database name as well as to this batch's id.
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("update_id", updateId)
            .AddParameter("host", host)
            .AddParameter("database_name", databaseName)
            .ExecuteNonQueryManaged();
    }

    private void UpdateDependenciesReferencedType(int updateId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("update_id", updateId)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
    }
}
