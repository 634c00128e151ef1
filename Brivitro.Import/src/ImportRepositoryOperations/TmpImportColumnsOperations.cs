/*
 * Applies one import pass of column rows to the repository by running an ordered chain of SQL
 * statements. Each statement's text comes from the supplied commands object and runs through the
 * base class's ExecuteSqlRaw with a shared parameter list and a step name. The six SqlParameter
 * objects are created once per call, and the same instances go to every builder and every
 * execution. History saving adds two steps, and a run that is not append-only adds soft deletion
 * and its change record. The method always returns 0.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;

namespace Brivitro.Import.ImportRepositoryOperations;

internal class TmpImportColumnsOperations : OperationsBase, ITmpImportColumnsOperations
{
    public TmpImportColumnsOperations(RepositoryDbContext context) : base(context)
    {
    }

    /// <summary>
    /// objectTypes reaches its two builders as plain text, not as a bound parameter. Worked count:
    /// of 17 possible statements, 13 always run. With history off and append-only on, a call runs
    /// 13; with history on and append-only off, it runs 17. isCatalogImport only changes the text
    /// built for UpdateColumns.
    /// </summary>
    public int SynchronizeColumns(ITmpImportColumnsOperationsCommands tmpImportColumnsOperationsCommands, string objectTypes, int databaseId, int updateId, int userId, string product, string productVersion, bool isSavingHistoryEnabled, bool appendOnlyImport, string user, bool isCatalogImport = false)
    {
        var databaseIdParameter = new SqlParameter("@database_id", databaseId);
        var updateIdParameter = new SqlParameter("@update_id", updateId);
        var userIdParameter = new SqlParameter("@user_id", userId);
        var productNameParameter = new SqlParameter("@product", product);
        var productVersionParameter = new SqlParameter("@product_version", productVersion);
        var userNameParameter = new SqlParameter("@user", user);

        // Every execution receives all six parameters, whether or not its statement text uses
        // them.
        List<SqlParameter> parameters =
        [
            databaseIdParameter, updateIdParameter, userIdParameter, productNameParameter, productVersionParameter, userNameParameter
        ];

        // The two external-id clean-up steps run first, ahead of matching temporary rows to object
        // and column ids.
        ExecuteSqlRaw(tmpImportColumnsOperationsCommands.UpdateColumnsEmptyExternalId(databaseIdParameter), parameters, "UpdateColumnsEmptyExternalId");
        ExecuteSqlRaw(tmpImportColumnsOperationsCommands.UpdateColumnsEmptyParentExternalId(databaseIdParameter), parameters, "UpdateColumnsEmptyParentExternalId");

        ExecuteSqlRaw(tmpImportColumnsOperationsCommands.UpdateTmpColumnsObjectIdColumnId(databaseIdParameter, updateIdParameter, objectTypes), parameters, "UpdateTmpColumnsObjectIdColumnId");

        if (isSavingHistoryEnabled)
        {
            // History capture sits ahead of UpdateColumns, and its row-id follow-up runs only
            // after the inserts and the empty-id fill.
            ExecuteSqlRaw(tmpImportColumnsOperationsCommands.InsertColumnsTmpHistoryChanges(databaseIdParameter, updateIdParameter, userIdParameter, productNameParameter, productVersionParameter), parameters, "InsertColumnsTmpHistoryChanges");
        }

        ExecuteSqlRaw(tmpImportColumnsOperationsCommands.UpdateSctFlags(databaseIdParameter, updateIdParameter, objectTypes), parameters, "UpdateSctFlags");

        // Changes on update are recorded before UpdateColumns runs, while changes on insert are
        // recorded only after InsertColumns.
        ExecuteSqlRaw(tmpImportColumnsOperationsCommands.InsertColumnsChangesOnUpdate(databaseIdParameter, updateIdParameter), parameters, "InsertColumnsChangesOnUpdate");

        ExecuteSqlRaw(tmpImportColumnsOperationsCommands.UpdateColumns(databaseIdParameter, updateIdParameter, userNameParameter, isCatalogImport: isCatalogImport), parameters, "UpdateColumns");

        ExecuteSqlRaw(tmpImportColumnsOperationsCommands.UpdateColumnsCustomFields(databaseIdParameter, updateIdParameter), parameters, "UpdateColumnsCustomFields");

        // Parent ids are set in two passes right after insertion, first by UpdateColumnsParentId
        // and then by the pass keyed on external id.
        ExecuteSqlRaw(tmpImportColumnsOperationsCommands.InsertColumns(databaseIdParameter, updateIdParameter, userNameParameter), parameters, "InsertColumns");
        ExecuteSqlRaw(tmpImportColumnsOperationsCommands.UpdateColumnsParentId(databaseIdParameter, updateIdParameter, userNameParameter), parameters, "UpdateColumnsParentId");

        ExecuteSqlRaw(tmpImportColumnsOperationsCommands.UpdateColumnsParentIdOnExternalId(databaseIdParameter, updateIdParameter, userNameParameter), parameters, "UpdateColumnsParentIdOnExternalId");

        if (!appendOnlyImport)
        {
            // In this chain soft deletion follows the inserts, whereas the object and trigger
            // operations delete before inserting.
            ExecuteSqlRaw(tmpImportColumnsOperationsCommands.SoftDeleteColumns(databaseIdParameter, updateIdParameter, userNameParameter), parameters, "SoftDeleteColumns");
        }

        ExecuteSqlRaw(tmpImportColumnsOperationsCommands.UpdateEmptyTmpColumnsObjectIdColumnId(databaseIdParameter, updateIdParameter), parameters, "UpdateEmptyTmpColumnsObjectIdColumnId");

        if (isSavingHistoryEnabled)
        {
            ExecuteSqlRaw(tmpImportColumnsOperationsCommands.UpdateColumnRowIdTmpHistoryChanges(databaseIdParameter, updateIdParameter), parameters, "UpdateColumnRowIdTmpHistoryChanges");
        }

        ExecuteSqlRaw(tmpImportColumnsOperationsCommands.InsertColumnsChangesOnInsert(databaseIdParameter, updateIdParameter), parameters, "InsertColumnsChangesOnInsert");

        if (!appendOnlyImport)
        {
            ExecuteSqlRaw(tmpImportColumnsOperationsCommands.InsertColumnsChangesOnSoftDeletion(databaseIdParameter, updateIdParameter), parameters, "InsertColumnsChangesOnSoftDeletion");
        }

        // The merge into object changes runs last, whatever the flags, after every column change
        // record has been written.
        ExecuteSqlRaw(tmpImportColumnsOperationsCommands.MergeObjectsChangesOnColumnsChanged(databaseIdParameter, updateIdParameter), parameters, "MergeObjectsChangesOnColumnsChanged");

        return 0;
    }
}
