/*
 * Applies one import pass of parameter rows to the repository as a fixed chain of SQL statements.
 * The statements are built by the supplied commands object and run through ExecuteSqlRaw, each
 * with the shared parameter list and a step name. The six SqlParameter objects are created once,
 * and the same instances go to every builder and every execution. History saving adds two
 * statements, and a run that is not append-only adds soft deletion plus its change record. The
 * method always returns 0.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;

namespace Brivitro.Import.ImportRepositoryOperations;

internal class TmpImportParametersOperations : OperationsBase, ITmpImportParametersOperations
{
    public TmpImportParametersOperations(RepositoryDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Worked count: 9 of the 13 statements always run, and with history on and appendOnlyMode off
    /// all 13 run. Unlike the column operation, there is no external-id clean-up step and no
    /// catalog-import switch.
    /// </summary>
    public int SynchronizeParameters(ITmpImportParametersOperationsCommands tmpImportParametersOperationsCommands, string objectTypes, int databaseId, int updateId, int userId, string product, string productVersion, bool isSavingHistoryEnabled, bool appendOnlyMode, string user)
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

        // Matching to object and parameter ids comes first, and this step alone receives
        // objectTypes, as plain text.
        ExecuteSqlRaw(tmpImportParametersOperationsCommands.UpdateTmpParametersObjectIdParameterId(databaseIdParameter, updateIdParameter, objectTypes), parameters, "UpdateTmpParametersObjectIdParameterId");

        if (isSavingHistoryEnabled)
        {
            ExecuteSqlRaw(tmpImportParametersOperationsCommands.InsertParametersTmpHistoryChanges(databaseIdParameter, updateIdParameter, userIdParameter, productNameParameter, productVersionParameter), parameters, "InsertParametersTmpHistoryChanges");
        }

        ExecuteSqlRaw(tmpImportParametersOperationsCommands.UpdateSctFlags(databaseIdParameter, updateIdParameter), parameters, "UpdateSctFlags");

        // The change record for updates is written before UpdateParameters. The record for inserts
        // is written only after InsertParameters and the empty-id fill.
        ExecuteSqlRaw(tmpImportParametersOperationsCommands.InsertParametersChangesOnUpdate(databaseIdParameter, updateIdParameter), parameters, "InsertParametersChangesOnUpdate");

        ExecuteSqlRaw(tmpImportParametersOperationsCommands.UpdateParameters(databaseIdParameter, updateIdParameter, userNameParameter), parameters, "UpdateParameters");

        ExecuteSqlRaw(tmpImportParametersOperationsCommands.UpdateParamatersCustomFields(databaseIdParameter, updateIdParameter), parameters, "UpdateParamatersCustomFields");

        ExecuteSqlRaw(tmpImportParametersOperationsCommands.InsertParameters(databaseIdParameter, updateIdParameter, userNameParameter), parameters, "InsertParameters");

        if (!appendOnlyMode)
        {
            // Soft deletion follows the insert here, as it does in the column operation.
            ExecuteSqlRaw(tmpImportParametersOperationsCommands.SoftDeleteParameters(databaseIdParameter, updateIdParameter, userNameParameter), parameters, "SoftDeleteParameters");
        }

        ExecuteSqlRaw(tmpImportParametersOperationsCommands.UpdateEmptyTmpParametersParameterId(databaseIdParameter, updateIdParameter), parameters, "UpdateEmptyTmpParametersParameterId");

        if (isSavingHistoryEnabled)
        {
            ExecuteSqlRaw(tmpImportParametersOperationsCommands.UpdateParameterRowIdTmpHistoryChanges(databaseIdParameter, updateIdParameter), parameters, "UpdateParameterRowIdTmpHistoryChanges");
        }

        ExecuteSqlRaw(tmpImportParametersOperationsCommands.InsertParametersChangesOnInsert(databaseIdParameter, updateIdParameter), parameters, "InsertParametersChangesOnInsert");

        if (!appendOnlyMode)
        {
            ExecuteSqlRaw(tmpImportParametersOperationsCommands.InsertParametersChangesOnDeletionUpdate(databaseIdParameter, updateIdParameter), parameters, "InsertParametersChangesOnDeletionUpdate");
        }

        // The merge into object changes runs last, regardless of either flag.
        ExecuteSqlRaw(tmpImportParametersOperationsCommands.MergeObjectsChangesOnParametersChanged(databaseIdParameter, updateIdParameter), parameters, "MergeObjectsChangesOnParametersChanged");

        return 0;
    }
}
