/*
 * Opens a connection with the given string, runs an embedded SQL script, and returns the
 * is_server_on_azure column of the first row.
 */
using System.Reflection;
using Brivitro.Shared.Tools;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Services;

public class AzureSqlDatabaseChecker : IAzureSqlDatabaseChecker
{
    public async Task<bool> IsAzureSqlDatabase(string connectionString)
    {
        await using var connection = new SqlConnection(connectionString);
        string sql = SQLFileReader.GetSqlFileContent(typeof(AzureSqlDatabaseChecker).Assembly, "Scripts.CheckIfAzureSqlDatabase.sql");
        SqlCommand command = new(sql, connection);
        await command.Connection.OpenAsync();

        var data = await command.ExecuteReaderAsync();
        await data.ReadAsync();

        // The cast needs the column to come back as a SQL bit, which SqlClient returns as a boxed
        // bool.
        return (bool)data["is_server_on_azure"];
    }
}
