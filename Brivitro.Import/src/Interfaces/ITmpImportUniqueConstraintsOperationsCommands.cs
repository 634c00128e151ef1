/*
 * Declares SQL text builders for unique constraints. Soft delete, insert and update take a user
 * parameter, while the custom-fields step takes only the database id and update id.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.Interfaces;

public interface ITmpImportUniqueConstraintsOperationsCommands
{
    string SoftDeleteUnqiueConstraints(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userParam);

    string InsertUniqueConstraints(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string UpdateUniqueConstraints(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam);

    string UpdateUniqueConstraintsCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam);
}
