/*
 * Declares four SQL text builders for relationship columns: soft delete, insert, update, and a
 * staging insert that takes no user parameter, unlike the other three.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.Interfaces;

public interface ITmpImportRelationshipsColumnsOperationsCommands
{
    string SoftDeleteRelationshipsColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userParam);

    string InsertRelationshipsColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string InsertStagingRelationshipsColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateRelationshipsColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);
}
