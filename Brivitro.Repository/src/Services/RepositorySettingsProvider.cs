/*
 * Queries SQL Server for permission and configuration facts. The role and schema checks use a
 * connection the caller has already opened and leave it open. The integrated-security check opens
 * its own connection from a connection string.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Services;

public class RepositorySettingsProvider : IRepositorySettingsProvider
{
    private const string DB_OWNER_SQL = "SELECT IS_MEMBER ('db_owner')";
    private const string SCHEMA_SQL = "SELECT SCHEMA_NAME()";
    private const string CORRECT_SCHEMA = "dbo";
    
    public async Task<bool> IsDbOwner(SqlConnection db)
    {
        // check if has db_owner role assigned
        SqlDataReader reader = await new SqlCommand(DB_OWNER_SQL, db).ExecuteReaderAsync();
        try
        {
            await reader.ReadAsync();
            // IS_MEMBER returns 1, 0, or NULL when it cannot tell. Only 1 passes, because NULL
            // becomes an empty string that fails to parse.
            return int.TryParse(reader[0].ToString(), out int result) && result == 1;
        }
        finally
        {
            await reader.DisposeAsync();
        }
    }

    public async Task<bool> IsDboDefaultSchema(SqlConnection db)
    {
        // check default schema
        SqlDataReader reader = await new SqlCommand(SCHEMA_SQL, db).ExecuteReaderAsync();

        try
        {
            await reader.ReadAsync();
            // A case-sensitive comparison of the caller's default schema with "dbo".
            return reader[0].ToString() == CORRECT_SCHEMA;
        }
        finally
        {
            await reader.DisposeAsync();
        }
    }

    public async Task<bool> IsIntegratedSecurityOnly(string connectionString)
    {
        await using var db = new SqlConnection(connectionString);
        SqlCommand command = new("SELECT SERVERPROPERTY('IsIntegratedSecurityOnly') as [IsIntegratedSecurityOnly]", db);
        command.Connection.Open();

        var data = await command.ExecuteReaderAsync();
        await data.ReadAsync();

        // SERVERPROPERTY returns sql_variant, and the cast expects a boxed int, so 1 means the
        // server accepts Windows authentication only.
        return (int)data["IsIntegratedSecurityOnly"] == 1;
    }
}
