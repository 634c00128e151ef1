/*
 * Declares SQL text builders for the parameter stage. Each returns one command string and takes
 * the database id and update id as SqlParameter objects, with user, product and version parameters
 * where a step needs them. The steps follow the same shape as the column stage: id resolution,
 * history records, insert, update, soft delete, and merging changes into object change records.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.Interfaces;

public interface ITmpImportParametersOperationsCommands
{
    /// <summary>
    /// objectTypes is a plain string, while every other argument here is a SqlParameter.
    /// </summary>
    string UpdateTmpParametersObjectIdParameterId(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        string objectTypes);

    string InsertParametersTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userIdParam, SqlParameter productParam, SqlParameter productVersionParam);

    string UpdateSctFlags(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string InsertParametersChangesOnUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateParameters(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string UpdateParamatersCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string InsertParameters(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string SoftDeleteParameters(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam);

    string UpdateEmptyTmpParametersParameterId(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateParameterRowIdTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string InsertParametersChangesOnInsert(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string InsertParametersChangesOnDeletionUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string MergeObjectsChangesOnParametersChanged(SqlParameter databaseIdParam, SqlParameter updateIdParam);
}
