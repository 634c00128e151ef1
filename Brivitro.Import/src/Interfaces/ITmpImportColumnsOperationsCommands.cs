/*
 * Declares SQL text builders for the column stage of an import. Each method returns a command
 * string and takes Microsoft.Data.SqlClient SqlParameter objects instead of raw values, so the
 * caller has to attach those same parameter objects to the command that runs the text. The set
 * covers filling empty external ids, resolving temporary ids, history change records, inserting,
 * updating and soft-deleting columns, custom fields, parent ids, and merging column changes into
 * object change records.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.Interfaces;

public interface ITmpImportColumnsOperationsCommands
{
    string UpdateColumnsEmptyExternalId(SqlParameter databaseIdParam);

    string UpdateColumnsEmptyParentExternalId(SqlParameter databaseIdParam);

    /// <summary>
    /// objectTypes arrives as a plain string, unlike the other arguments, which arrive as
    /// SqlParameter objects.
    /// </summary>
    string UpdateTmpColumnsObjectIdColumnId(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        string objectTypes);

    string InsertColumnsTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userIdParam, SqlParameter productParam, SqlParameter productVersionParam);

    string UpdateSctFlags(SqlParameter databaseIdParam, SqlParameter updateIdParam, string objectTypes);

    string InsertColumnsChangesOnUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    /// <summary>
    /// isCatalogImport defaults to false, so callers that omit it get the non-catalog variant.
    /// </summary>
    string UpdateColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam,
        bool isCatalogImport = false);

    string UpdateColumnsCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string InsertColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string UpdateColumnsParentId(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string UpdateColumnsParentIdOnExternalId(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userParam);

    string SoftDeleteColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string UpdateEmptyTmpColumnsObjectIdColumnId(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateColumnRowIdTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string InsertColumnsChangesOnInsert(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string InsertColumnsChangesOnSoftDeletion(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string MergeObjectsChangesOnColumnsChanged(SqlParameter databaseIdParam, SqlParameter updateIdParam);
}
