/*
 * Declares SQL text builders for the object stage of an import, one string per step. Each builder
 * takes the database id and update id as SqlParameter objects. Besides insert, update, delete and
 * history records, it resolves external ids, parent objects and custom fields.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.Interfaces;

public interface ITmpImportObjectsOperationsCommands
{
    string UpdateObjectsEmptyExternalId(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateTmpObjectsObjectId(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string InsertObjectsTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userIdParam, SqlParameter productParam, SqlParameter productVersionParam);

    string UpdateSctFlags(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    /// <summary>
    /// Takes a serverTimeParam, which the column builders lack; isCatalogImport defaults to false.
    /// </summary>
    string UpdateObjects(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam,
        SqlParameter serverTimeParam, bool isCatalogImport = false);

    string InsertObjectsChangesOnUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    /// <summary>
    /// forbiddenCfName is a plain string, the same type as ISynchronizeParameters.ForbiddenCfName.
    /// </summary>
    string UpdateObjectsCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam, string forbiddenCfName);

    string DeleteObjects(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam);

    /// <summary>
    /// Takes separate modified-by and created-by parameters plus the server time.
    /// </summary>
    string InsertObjects(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam,
        SqlParameter createdByParam, SqlParameter serverTimeParam);

    string UpdateEmptyTmpObjectsObjectId(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateObjectRowIdTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string InsertObjectsChangesOnInsert(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string InsertObjectsChangesOnDeletionUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateTmpObjectsParentObject(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateObjectsParentObject(SqlParameter databaseIdParam, SqlParameter updateIdParam);
}
