/*
 * Applies one import pass of object rows to the repository as an ordered chain of SQL statements.
 * The statement text comes from the supplied commands object and runs through ExecuteSqlRaw, each
 * with a shared parameter list and a step name. Seven parameters, including a nullable server
 * time, are built once and reused by every step. History saving, a run that is not append-only,
 * and the presence of parent objects each switch two statements on. The method always returns 0.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace Brivitro.Import.ImportRepositoryOperations;

internal class TmpImportObjectsOperations : OperationsBase, ITmpImportObjectsOperations
{
    public TmpImportObjectsOperations(RepositoryDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Worked count: 9 statements always run and each of the three conditions adds 2, so a call
    /// runs between 9 and 15. forbiddenCfName reaches UpdateObjectsCustomFields as a plain string,
    /// not a bound parameter.
    /// </summary>
    public int SynchronizeObjects(ITmpImportObjectsOperationsCommands tmpImportObjectsOperationsCommands, int databaseId, int updateId, int userId, string product, string productVersion, bool isSavingHistoryEnabled, DateTime? serverTime, string forbiddenCfName, bool appendOnlyImport, string userName, bool hasParentObjects, bool isCatalogImport = false)
    {
        var databaseIdParameter = new SqlParameter("@database_id", databaseId);
        var updateIdParameter = new SqlParameter("@update_id", updateId);
        var userIdParameter = new SqlParameter("@user_id", userId);
        var productParameter = new SqlParameter("@product", product);
        var productVersionParameter = new SqlParameter("@product_version", productVersion);
        var serverTimeParameter = new SqlParameter("@server_time", serverTime);
        // The user name is bound as @user_name here, while the column, parameter and trigger
        // operations bind it as @user.
        var userNameParameter = new SqlParameter("@user_name", userName);

        List<SqlParameter> parameters =
        [
            databaseIdParameter, updateIdParameter, userIdParameter, productParameter, productVersionParameter, serverTimeParameter, userNameParameter
        ];

        ExecuteSqlRaw(tmpImportObjectsOperationsCommands.UpdateObjectsEmptyExternalId(databaseIdParameter, updateIdParameter), parameters, "UpdateObjectsEmptyExternalId");

        ExecuteSqlRaw(tmpImportObjectsOperationsCommands.UpdateTmpObjectsObjectId(databaseIdParameter, updateIdParameter), parameters, "UpdateTmpObjectsObjectId");

        if (isSavingHistoryEnabled)
        {
            ExecuteSqlRaw(tmpImportObjectsOperationsCommands.InsertObjectsTmpHistoryChanges(databaseIdParameter, updateIdParameter, userIdParameter, productParameter, productVersionParameter), parameters, "InsertObjectsTmpHistoryChanges");
        }

        ExecuteSqlRaw(tmpImportObjectsOperationsCommands.UpdateSctFlags(databaseIdParameter, updateIdParameter), parameters, "UpdateSctFlags");

        ExecuteSqlRaw(tmpImportObjectsOperationsCommands.InsertObjectsChangesOnUpdate(databaseIdParameter, updateIdParameter), parameters, "InsertObjectsChangesOnUpdate");

        // isCatalogImport only changes the text built for UpdateObjects; no other step receives
        // it.
        ExecuteSqlRaw(tmpImportObjectsOperationsCommands.UpdateObjects(databaseIdParameter, updateIdParameter, userNameParameter, serverTimeParameter, isCatalogImport), parameters, "UpdateObjects");
        ExecuteSqlRaw(tmpImportObjectsOperationsCommands.UpdateObjectsCustomFields(databaseIdParameter, updateIdParameter, forbiddenCfName), parameters, "UpdateObjectsCustomFields");

        if (!appendOnlyImport)
        {
            // Unlike the column and parameter operations, deletion runs before InsertObjects in
            // this chain.
            ExecuteSqlRaw(tmpImportObjectsOperationsCommands.DeleteObjects(databaseIdParameter, updateIdParameter, userNameParameter), parameters, "DeleteObjects");
        }

        // The same user-name parameter fills both user arguments of the insert builder, alongside
        // the server time.
        ExecuteSqlRaw(tmpImportObjectsOperationsCommands.InsertObjects(databaseIdParameter, updateIdParameter, userNameParameter, userNameParameter, serverTimeParameter), parameters, "InsertObjects");

        ExecuteSqlRaw(tmpImportObjectsOperationsCommands.UpdateEmptyTmpObjectsObjectId(databaseIdParameter, updateIdParameter), parameters, "UpdateEmptyTmpObjectsObjectId");

        if (isSavingHistoryEnabled)
        {
            // This step follows UpdateEmptyTmpObjectsObjectId, so the row-id history update runs
            // only after the empty-id fill has executed.
            ExecuteSqlRaw(tmpImportObjectsOperationsCommands.UpdateObjectRowIdTmpHistoryChanges(databaseIdParameter, updateIdParameter), parameters, "UpdateObjectRowIdTmpHistoryChanges");
        }

        ExecuteSqlRaw(tmpImportObjectsOperationsCommands.InsertObjectsChangesOnInsert(databaseIdParameter, updateIdParameter), parameters, "InsertObjectsChangesOnInsert");

        if (!appendOnlyImport)
        {
            ExecuteSqlRaw(tmpImportObjectsOperationsCommands.InsertObjectsChangesOnDeletionUpdate(databaseIdParameter, updateIdParameter), parameters, "InsertObjectsChangesOnDeletionUpdate");
        }

        if (hasParentObjects) // if this is false, we don't need to update parent objects there is nothing to update
        {
            // The temporary parent link is set before the stored objects' parent link is updated.
            ExecuteSqlRaw(tmpImportObjectsOperationsCommands.UpdateTmpObjectsParentObject(databaseIdParameter, updateIdParameter), parameters, "UpdateTmpObjectsParentObject");
            ExecuteSqlRaw(tmpImportObjectsOperationsCommands.UpdateObjectsParentObject(databaseIdParameter, updateIdParameter), parameters, "UpdateObjectsParentObject");
        }

        return 0;
    }
}
