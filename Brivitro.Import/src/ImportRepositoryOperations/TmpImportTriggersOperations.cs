/*
 * Applies one import pass of trigger rows to the repository as an ordered chain of SQL statements.
 * Each statement's text comes from the supplied commands object and runs through ExecuteSqlRaw
 * with the shared parameter list and a step name. Six SqlParameter objects are built once and
 * reused by every step. History saving adds two statements, and a run that is not append-only adds
 * soft deletion plus its change record. The method always returns 0.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;

namespace Brivitro.Import.ImportRepositoryOperations;

internal class TmpImportTriggersOperations : OperationsBase, ITmpImportTriggersOperations
{
    public TmpImportTriggersOperations(RepositoryDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Worked count: 9 of the 13 statements always run. History on adds 2 and append-only off adds
    /// 2, so a call runs 9, 11 or 13 statements.
    /// </summary>
    public int SynchronizeTriggers(ITmpImportTriggersOperationsCommands tmpImportTriggersOperationsCommands, int databaseId, int updateId, int userId, string product, string productVersion, bool isSavingHistoryEnabled, bool appendOnlyImport, string user)
    {
        var databaseIdParameter = new SqlParameter("@database_id", databaseId);
        var updateIdParameter = new SqlParameter("@update_id", updateId);
        var userIdParameter = new SqlParameter("@user_id", userId);
        var productNameParameter = new SqlParameter("@product", product);
        var productVersionParameter = new SqlParameter("@product_version", productVersion);
        var userNameParameter = new SqlParameter("@user", user);

        List<SqlParameter> parameters =
        [
            databaseIdParameter, updateIdParameter, userIdParameter, productNameParameter, productVersionParameter, userNameParameter
        ];

        // The id-matching step receives no objectTypes filter, unlike the column and parameter
        // operations.
        ExecuteSqlRaw(tmpImportTriggersOperationsCommands.UpdateTmpTriggersObjectIdTriggerId(databaseIdParameter, updateIdParameter), parameters, "UpdateTmpTriggersObjectIdTriggerId");

        if (isSavingHistoryEnabled)
        {
            ExecuteSqlRaw(tmpImportTriggersOperationsCommands.InsertTriggersTmpHistoryChanges(databaseIdParameter, updateIdParameter, userIdParameter, productNameParameter, productVersionParameter), parameters, "InsertTriggersTmpHistoryChanges");
        }

        ExecuteSqlRaw(tmpImportTriggersOperationsCommands.UpdateSctFlags(databaseIdParameter, updateIdParameter), parameters, "UpdateSctFlags");

        // Updates are recorded as changes before UpdateTriggers runs, and inserts are recorded
        // only after the empty-id fill.
        ExecuteSqlRaw(tmpImportTriggersOperationsCommands.InsertTriggersChangesOnUpdate(databaseIdParameter, updateIdParameter), parameters, "InsertTriggersChangesOnUpdate");

        ExecuteSqlRaw(tmpImportTriggersOperationsCommands.UpdateTriggers(databaseIdParameter, updateIdParameter, userNameParameter), parameters, "UpdateTriggers");

        ExecuteSqlRaw(tmpImportTriggersOperationsCommands.UpdateTriggersCustomFields(databaseIdParameter, updateIdParameter), parameters, "UpdateTriggersCustomFields");

        if (!appendOnlyImport)
        {
            // In this chain soft deletion comes before InsertTriggers, while the column and
            // parameter operations soft-delete after inserting.
            ExecuteSqlRaw(tmpImportTriggersOperationsCommands.SoftDeleteTriggers(databaseIdParameter, updateIdParameter, userNameParameter), parameters, "SoftDeleteTriggers");
        }

        ExecuteSqlRaw(tmpImportTriggersOperationsCommands.InsertTriggers(databaseIdParameter, updateIdParameter, userNameParameter), parameters, "InsertTriggers");
        // Runs directly after the insert, ahead of the history row-id update and the insert change
        // record.
        ExecuteSqlRaw(tmpImportTriggersOperationsCommands.UpdateEmptyTmpTriggersObjectIdTriggerId(databaseIdParameter, updateIdParameter), parameters, "UpdateEmptyTmpTriggersObjectIdTriggerId");

        if (isSavingHistoryEnabled)
        {
            ExecuteSqlRaw(tmpImportTriggersOperationsCommands.UpdateTriggersRowIdTmpHistoryChanges(databaseIdParameter, updateIdParameter), parameters, "UpdateTriggersRowIdTmpHistoryChanges");
        }

        ExecuteSqlRaw(tmpImportTriggersOperationsCommands.InsertTriggersChangesOnInsert(databaseIdParameter, updateIdParameter), parameters, "InsertTriggersChangesOnInsert");

        if (!appendOnlyImport)
        {
            ExecuteSqlRaw(tmpImportTriggersOperationsCommands.InsertTriggersChangesOnSoftDeletion(databaseIdParameter, updateIdParameter), parameters, "InsertTriggersChangesOnSoftDeletion");
        }

        // The merge into object changes runs last, regardless of either flag.
        ExecuteSqlRaw(tmpImportTriggersOperationsCommands.MergeObjectsChangesOnTriggersChanged(databaseIdParameter, updateIdParameter), parameters, "MergeObjectsChangesOnTriggersChanged");

        return 0;
    }
}
