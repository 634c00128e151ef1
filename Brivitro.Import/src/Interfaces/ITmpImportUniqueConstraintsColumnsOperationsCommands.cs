/*
 * Declares three SQL text builders for unique constraint columns: soft delete, insert and update.
 * Each takes the database id, update id and user as SqlParameter objects.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.Interfaces;

public interface ITmpImportUniqueConstraintsColumnsOperationsCommands
{
    string SoftDeleteUniqueConstraintsColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userParam);

    string InsertUniqueConstraintsColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userParam);

    string UpdateUniqueConstraintsColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userParam);
}
