/*
 * Marks a repository as connected to the web catalog by running an embedded SQL script over a
 * connection it opens and disposes itself. Both the creation and the upgrade workflows call it
 * after their database work.
 */
using Brivitro.Shared.Tools;
using Microsoft.Data.SqlClient;
using System.Reflection;

namespace Brivitro.Repository.Services;

public class RepositoryConfigurationService : IRepositoryConfigurationService
{
    public async Task SetFlagWebCatalogConnected(string connectionString)
    {
        await using var connection = new SqlConnection(connectionString);
        string sql = SQLFileReader.GetSqlFileContent(typeof(RepositoryConfigurationService).Assembly, "Scripts.SetFlagWebConnected.sql");
        SqlCommand command = new(sql, connection);
        await command.Connection.OpenAsync();
        await command.ExecuteNonQueryAsync();
    }
}
