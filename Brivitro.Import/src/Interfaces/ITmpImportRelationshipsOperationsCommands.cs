/*
 * Declares SQL text builders for relationships. The staging insert and the custom-fields step take
 * only the database id and update id, while soft delete, insert and update also take a user
 * parameter.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.Interfaces;

public interface ITmpImportRelationshipsOperationsCommands
{
    string SoftDeleteRelationships(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string InsertRelationships(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string InsertStagingRelationshipsTables(SqlParameter databaseIdParam, SqlParameter updateIdParam);

    string UpdateRelationships(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string UpdateRelationshipsCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam);
}
