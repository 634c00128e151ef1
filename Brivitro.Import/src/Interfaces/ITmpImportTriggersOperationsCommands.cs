/*
 * Declares SQL text builders for the trigger stage, each returning one command string built from
 * SqlParameter objects for the database id and update id. It covers resolving trigger ids in the
 * temporary data, history and change records for inserts, updates and soft deletions, custom
 * fields, and merging trigger changes into object change records.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.Interfaces;

public interface ITmpImportTriggersOperationsCommands
{
    string SoftDeleteTriggers(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string InsertTriggers(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string InsertTriggersChangesOnSoftDeletion(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string InsertTriggersChangesOnInsert(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string InsertTriggersChangesOnUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    /// <summary>
    /// The only builder here that takes user id, product and product version parameters alongside
    /// the database and update ids.
    /// </summary>
    string InsertTriggersTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userIdParam, SqlParameter productParam, SqlParameter productVersionParam);

    string MergeObjectsChangesOnTriggersChanged(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateEmptyTmpTriggersObjectIdTriggerId(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateSctFlags(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateTmpTriggersObjectIdTriggerId(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateTriggers(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string UpdateTriggersCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateTriggersRowIdTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam);
}
